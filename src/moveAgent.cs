/*
 * Paths a NavMeshAgent toward moveTarget, which must be set before Start calls updateDest.
 */
using UnityEngine;

public class moveAgent : MonoBehaviour {

	public NavMeshAgent nmAgent;

	[HideInInspector]
	public GameObject moveTarget;

	// Use this for initialization
	void Start () {
		updateDest();
	}

	public void updateDest()
	{
		// The target position is read only once, so a moving target needs repeated calls.
		nmAgent.SetDestination(moveTarget.transform.position);
	}



	void Update()
	{
		if(nmAgent.hasPath)
		{
			if(nmAgent.remainingDistance > nmAgent.stoppingDistance)
			{
				nmAgent.Move(Vector3.zero);
			}
		}
	}



}
