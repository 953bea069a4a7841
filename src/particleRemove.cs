/*
 * Destroys the parent object after the child particle system's duration plus start lifetime.
 */
using UnityEngine;

public class particleRemove : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ParticleSystem myParticle = gameObject.GetComponentInChildren<ParticleSystem>();
		Destroy(gameObject.transform.parent.gameObject,myParticle.duration + myParticle.startLifetime);

	}

}
