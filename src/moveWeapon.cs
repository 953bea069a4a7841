using UnityEngine;

public class moveWeapon : MonoBehaviour {

	public Vector3 localFollowPos, localFollowRot;
	Transform myTransform;

	public float rotationSpeed = 2;
	public float moveSpeed = 1.25f;
	GameObject locator;
	// Use this for initialization
	void Start () {
		myTransform = transform;
		setCameraLocator();
		// Snaps to the locator at start so the weapon does not glide in from where it spawned.
		myTransform.position = locator.transform.position;
		myTransform.rotation = locator.transform.rotation;
		
	}

	void setCameraLocator()
	{
		// check if there is an existing camlocator
		if(locator)
		{
			GameObject.Destroy(locator);
		}
		
		// create locator that will be attached to MainCamera, just easier to define precise locations, rather than remaining relative.
		locator = new GameObject("weaponLocator");
		locator.transform.parent = Camera.main.transform;
		locator.transform.localPosition = localFollowPos;
		locator.transform.localRotation = Quaternion.Euler(localFollowRot);
	}
		
	// Update is called once per frame
	void Update () {
		// Lerping by speed*deltaTime closes a fraction of the gap each frame; at 1.25 and 60 fps
		// that is about 2%.
		myTransform.position = Vector3.Lerp(myTransform.position,locator.transform.position,moveSpeed * Time.deltaTime);
		myTransform.rotation = Quaternion.Lerp(myTransform.rotation,locator.transform.rotation,rotationSpeed * Time.deltaTime);
	}

	void OnDestroy()
	{
		// destroy camera locator on weapon destroy.
		GameObject.Destroy(locator);
	}



}
