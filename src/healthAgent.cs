using UnityEngine;

public class healthAgent : MonoBehaviour {

	public setRagdoll ragdoll;
	public bool registeredHit;
	public moveAgent moveScript;
	public aiAgent aiScript;
	public int currentHealth = 100;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame while health is at or below zero, so these steps repeat; each only sets
		// the same state again.
		if(currentHealth <= 0)
		{
			moveScript.nmAgent.Stop();
			moveScript.enabled = false;
			aiScript.enabled = false;

			ragdoll.setRagdollMode(true);
			// Unparents the weapon so it is not carried by the ragdoll bones.
			aiScript.weaponScript.transform.parent = null;


		}
	}



	public void setHitRegistry()
	{
		// Only a first hit outside Combat drops the enemy into Cautious; later hits keep the current state.
		if(registeredHit == false && aiScript.currentAIState != aiStates.Combat)
		{
			aiScript.currentAIState = aiStates.Cautious;
			moveScript.nmAgent.Stop();
		}

		registeredHit = true;
	}
}
