using UnityEngine;



public enum aiStates{
	Patrol, Cautious, Combat
}

/// <summary>
/// Enemy brain: Patrol walks the patrol points, Cautious turns on the spot after being hit, Combat
/// chases and shoots. Combat is never left once entered.
/// </summary>
public class aiAgent : MonoBehaviour {
	
	public moveAgent moveScript;
	public fireWeapon weaponScript;
	public GameObject[] patrolLocations;
	int currentNode = 0;
	[HideInInspector]
	public aiStates currentAIState;
	

	bool isAttacking = false;
	RaycastHit hit;
	
	/*WALK SPEED
	Range 1 - 6
	*/
	public float walkSpeed = 2;
	
	/*RUN SPEED
	Range 1 - 6
	*/
	public float runSpeed = 3.5f;

	/*VIEW DISTANCE
	Range 10-20
	*/
	public float viewDistanceIdle = 15;
	/*VIEW DISTANCE ALERTED
	Range 15 - 30
	*/
	public float viewDistanceCombat = 24;

	/*COMBAT DISTANCE
	Range 4 - 15
	*/
	public float combatDistance = 8;

	/*Attack DISTANCE
	// max distance to shoot
	*/
	public float attackingDistance = 32;

	/*ROTATION SPEED
	Range 1-6
	*/
	public float rotationSpeed = 4;
	


	// Use this for initialization
	void Awake () {
		//initial ai states
		currentAIState = aiStates.Patrol;
		// Needs at least one patrol location, or this index throws on Awake.
		moveScript.moveTarget = patrolLocations[currentNode];
	}
	
	// Update is called once per frame
	void Update () {
		switch(currentAIState)
		{
		case(aiStates.Patrol):
			doPatrolState();
			break;
		case(aiStates.Cautious):
			doCautiousState();
			break;
		case(aiStates.Combat):
			doCombatState();
			break;
		}
	}
	
	void doPatrolState()
	{
		// if we are still cruising then check if the player is in view distance
		if(isPlayerInView(viewDistanceIdle))
		{
			//switch to combat mode
			moveScript.moveTarget = movePlayer.currentPlayer;
			moveScript.updateDest();
			currentAIState = aiStates.Combat;
			
		}
		else if( moveScript.nmAgent.remainingDistance < moveScript.nmAgent.stoppingDistance)
		{
			// Mathf.Repeat wraps the index back to 0 after the last point, so with 3 points the
			// order is 0,1,2,0.
			currentNode = (int)Mathf.Repeat(currentNode + 1, patrolLocations.Length);
			moveScript.moveTarget = patrolLocations[currentNode];
			moveScript.updateDest();
		}
	}



	void doCautiousState()
	{
		
		if(isPlayerInView(viewDistanceCombat))
		{
			//switch to combat mode
			currentAIState = aiStates.Combat;
			moveScript.moveTarget = movePlayer.currentPlayer;
			moveScript.updateDest();
			moveScript.nmAgent.Resume();
		}
		else
		{
			//keep searching
			rotateTowardsPlayer();
		}
	}



	void doCombatState()
	{
		if(isAttacking)
		{
			// player NOT in FOV
			if(!isPlayerInView(attackingDistance))
			{
				// chase the player again
				moveScript.moveTarget = movePlayer.currentPlayer;
				moveScript.updateDest();
				moveScript.nmAgent.Resume();
				isAttacking = false;

			}else
			{
				// keep looking at player
				rotateTowardsPlayer();
				weaponScript.shootCurrentWeapon();
			}
			
		}else
		{
			// follow the player where it is now
			moveScript.updateDest();
			// if we are within distance start sighting the player
			if(moveScript.nmAgent.remainingDistance < combatDistance)
			{
				// Near the player but not yet able to see them, so turn towards them until they
				// enter the cone.
				if(isPlayerInView(attackingDistance))
				{
					isAttacking = true;
					moveScript.nmAgent.Stop();
				}else{
					rotateTowardsPlayer();
				}
			}

			// also check if we have direct line of sight to the player.
			if(Physics.Linecast(transform.position, movePlayer.currentPlayer.transform.position, out hit))
			{
				if(hit.distance < combatDistance)
				{
					// Layer 10 is taken to be the player; any other first hit means the view is
					// blocked.
					if(hit.transform.gameObject.layer == 10)
					{
						isAttacking = true;
						moveScript.nmAgent.Stop();
					}
				}
			}
		}
	}


	// check if player is in FOV
	public bool isPlayerInView(float viewDist)
	{
		// Compares against -forward because the vector points from the player to the agent.
		// Heights are zeroed so only horizontal angle counts, giving a cone of 20 degrees either
		// side.
		if(Vector3.Angle(-transform.forward, new Vector3(transform.position.x,0,transform.position.z) - new Vector3(movePlayer.currentPlayer.transform.position.x,0,movePlayer.currentPlayer.transform.position.z))<20)
		{
			if(Physics.Linecast(transform.position, movePlayer.currentPlayer.transform.position, out hit))
			{
				if(hit.transform.gameObject.layer == 10)
				{
					if(hit.distance < viewDist)
					{
						return true;
					}
				}
			}
		}
		return false;
	}




	void rotateTowardsPlayer()
	{
		// rotate agent
		Quaternion lookRotation = Quaternion.LookRotation(transform.position - movePlayer.currentPlayer.transform.position, Vector3.forward);
		// LookRotation was built from agent minus player, so it faces away; subtracting 180
		// degrees turns it back, and only yaw is kept so the agent stays upright.
		lookRotation = Quaternion.Euler(0,lookRotation.eulerAngles.y - 180,0); // make agent face target.
		// Slerp by deltaTime*rotationSpeed eases towards the target; at rotationSpeed 4 and 60 fps
		// each frame covers about 7% of the remaining turn.
		transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime*rotationSpeed);
	}
	
	

	
}
