// Plain stand-in for Unity's engine: a nav mesh agent that walks straight over flat ground, and the
// rigid body and particle system settings that the scripts read or set. Nothing is simulated.
namespace UnityEngine
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance;
		Vector3 destination;
		bool stopped;

		public bool hasPath { get; private set; }

		public float remainingDistance { get { return hasPath ? way.magnitude : 0; } }

		// What is left to walk, on the horizontal plane.
		Vector3 way
		{
			get
			{
				Vector3 left = destination - transform.position;
				left.y = 0;
				return left;
			}
		}

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasPath = true;
			return true;
		}

		public void Move(Vector3 offset) { transform.position = transform.position + offset; }

		// Halts until Resume; a new destination does not resume.
		public void Stop() { stopped = true; }

		public void Resume() { stopped = false; }

		// Walks toward the destination at its speed, facing where it walks, until within stoppingDistance.
		void Update()
		{
			Vector3 ahead = way;
			float left = ahead.magnitude;
			if(!hasPath || stopped || left == 0 || left < stoppingDistance)
			{
				return;
			}
			transform.rotation = Quaternion.LookRotation(ahead, Vector3.up);
			transform.position = transform.position + ahead.normalized * System.Math.Min(speed * Time.deltaTime, left);
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class ParticleSystem : Component
	{
		public float duration = 5, startLifetime = 5;
	}
}
