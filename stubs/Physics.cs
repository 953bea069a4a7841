// Plain stand-in for Unity's engine: no physics engine, only boxes aligned with the world axes that
// rays and the character controller meet, and a camera that turns screen points into rays.
namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Transform transform;
	}

	// A box of this size around the transform's position plus center.
	public class Collider : Component
	{
		public Vector3 center, size = new Vector3(1, 1, 1);

		internal Vector3 min { get { return transform.position + center - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + center + size * 0.5f; } }
	}

	public class BoxCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
		const float skinWidth = 1e-4f;

		// Moves unless the move would overlap another collider.
		public void Move(Vector3 motion)
		{
			Vector3 from = transform.position;
			transform.position = from + motion;
			foreach(Collider c in FindObjectsOfType<Collider>())
			{
				if(c != this && Overlaps(c))
				{
					transform.position = from;
					return;
				}
			}
		}

		bool Overlaps(Collider other)
		{
			Vector3 lo = min, hi = max, otherLo = other.min, otherHi = other.max;
			for(int i = 0; i < 3; i++)
			{
				if(lo[i] >= otherHi[i] - skinWidth || hi[i] <= otherLo[i] + skinWidth)
				{
					return false;
				}
			}
			return true;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
		{
			return Raycast(start, end - start, out hitInfo, (end - start).magnitude);
		}

		// The nearest collider on the ray, passing over those that hold its origin.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			hitInfo.distance = maxDistance;
			Vector3 d = direction.normalized;
			foreach(Collider c in Object.FindObjectsOfType<Collider>())
			{
				Vector3 lo = c.min, hi = c.max;
				float near = 0, far = hitInfo.distance;
				int face = -1;
				for(int i = 0; i < 3 && near <= far; i++)
				{
					if(d[i] == 0)
					{
						far = origin[i] < lo[i] || origin[i] > hi[i] ? -1 : far;
						continue;
					}
					float enter = (lo[i] - origin[i]) / d[i], exit = (hi[i] - origin[i]) / d[i];
					if(enter > exit)
					{
						float swap = enter; enter = exit; exit = swap;
					}
					if(enter > near)
					{
						near = enter;
						face = i;
					}
					far = System.Math.Min(far, exit);
				}
				if(face >= 0 && near <= far)
				{
					hitInfo.distance = near;
					hitInfo.point = origin + d * near;
					hitInfo.normal = Vector3.zero;
					hitInfo.normal[face] = d[face] > 0 ? -1 : 1;
					hitInfo.transform = c.transform;
				}
			}
			return hitInfo.transform;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		// The scene's camera.
		public static Camera main
		{
			get
			{
				Camera[] all = FindObjectsOfType<Camera>();
				return all.Length > 0 ? all[0] : null;
			}
		}

		// A ray from the camera through a pixel, the screen spanning the vertical field of view.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float scale = (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) / (Screen.height / 2f);
			Vector3 local = new Vector3((position.x - Screen.width / 2f) * scale, (position.y - Screen.height / 2f) * scale, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}
}
