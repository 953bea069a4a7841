// Plain stand-in for Unity's engine: a parent/child hierarchy whose world pose follows the parent's.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space
	{
		World, Self
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parentTransform ? parentTransform.position + parentTransform.rotation * localPosition : localPosition; }
			set { localPosition = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position) : value; }
		}

		public Quaternion rotation
		{
			get { return parentTransform ? parentTransform.rotation * localRotation : localRotation; }
			set { localRotation = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * value : value; }
		}

		// Setting the parent keeps the world pose; null unparents.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return parentTransform ? parentTransform.root : this; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public int childCount { get { return children.Count; } }

		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException, not the exception
		/// Unity raises.
		/// </summary>
		public Transform GetChild(int index) { return children[index]; }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			if(relativeTo == Space.Self)
			{
				localRotation = localRotation * Quaternion.Euler(eulers);
			}
			else
			{
				rotation = Quaternion.Euler(eulers) * rotation;
			}
		}
	}
}
