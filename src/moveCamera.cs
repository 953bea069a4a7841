using UnityEngine;

public class moveCamera : MonoBehaviour {

	Camera mainCam;
	public Vector2 cameraSpeed = new Vector2(4,6);
	public Vector2 cameraMinMax = new Vector2(-45,75);

	Vector3 currentEuler;

	// Use this for initialization
	void Start () {
		mainCam = Camera.main;
	}
	
	// Update is called once per frame
	void Update () {

		// left and right
		mainCam.transform.Rotate(new Vector3(0, Input.GetAxis("Mouse X")*cameraSpeed.x, 0),Space.World);

		//up and down
		mainCam.transform.Rotate(new Vector3(-Input.GetAxis("Mouse Y")*cameraSpeed.y, 0 ,0 ), Space.Self);

		currentEuler = mainCam.transform.rotation.eulerAngles;

		// eulerAngles gives pitch as 0..360, so values above 180 are shifted to negative, letting
		// -45..75 clamp both looking up and down. Roll is forced to zero.
		mainCam.transform.rotation = Quaternion.Euler(Mathf.Clamp((currentEuler.x>180?currentEuler.x-360:currentEuler.x), cameraMinMax.x, cameraMinMax.y), currentEuler.y,0);

	}
}
