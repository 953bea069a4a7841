/*
 * Toggles ragdoll physics by making every child Rigidbody kinematic when off, starting off.
 */
using UnityEngine;

public class setRagdoll : MonoBehaviour {

	// Use this for initialization
	void Start () {
		setRagdollMode(false);
	}


	public void setRagdollMode(bool ragdollOn)
	{
		Rigidbody[] rigids = gameObject.GetComponentsInChildren<Rigidbody>();

		foreach(Rigidbody i in rigids)
		{
			i.isKinematic = !ragdollOn;
		}

	}

}
