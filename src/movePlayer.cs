/*
 * Moves the CharacterController relative to where the camera faces, with a constant downward pull.
 * It also publishes the main camera object as currentPlayer for enemy scripts.
 */
using UnityEngine;

public class movePlayer : MonoBehaviour {

	public CharacterController player;

	public float gravity = 9.81f;
	public float moveSpeed = 5;
	Transform cam;

	Vector3 relativeRight,relativeForward;


	static public GameObject currentPlayer;

	// Use this for initialization
	void Start () {
		cam = Camera.main.transform;
		currentPlayer = Camera.main.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		// get relative vectors
		relativeRight = cam.TransformDirection(Vector3.right);
		relativeForward = cam.TransformDirection(Vector3.forward);
		
		// Flattening forward stops looking up or down from slowing movement, and normalizing
		// restores unit length.
		relativeForward.y = 0;

		player.Move(relativeForward.normalized*(moveSpeed*Input.GetAxis("Vertical"))*Time.deltaTime);
		player.Move(relativeRight.normalized*(moveSpeed*Input.GetAxis("Horizontal"))*Time.deltaTime);

		player.Move(-Vector3.up*gravity*Time.deltaTime);

	}



	

}
