using UnityEngine;



/*
	* creates muzzle flash
	* fires at random position inside reticule
	* instantiates flower / blood
	* keeps track of max bullet holes.
	* ai calls fireSingleBulletAI

*/
public class fireWeapon : MonoBehaviour {


	public float weaponRandomOffsetRadius = 5;
	public int bulletPerShot = 1;
	public int damagePerBullet = 5;
	public float fireDelay = 0.3f;
	RaycastHit hit;
	Vector3 forwardRay;
	Ray ray;

	public GameObject blood;
	public GameObject[] flower;int randFlower;
	public Transform muzzleLocator;
	public GameObject muzzleFlash;
	Quaternion quatHit,quatForward,quatC;
	GameObject flowerContainer;

	int bulletIndex;
	float fireDelayThreshold = 0;

	public bool allowHoldFire;
	bool releasedFire;

	GameObject instance,muzzle;
	public bool aiHandled;




	// Use this for initialization
	void Start () {

		// Upper bound for Random.Range(int,int), which excludes the maximum, so every flower index
		// 0..Length-1 can be picked.
		randFlower = flower.Length;

		// check for existing flower container
		flowerContainer = GameObject.Find("FlowerContainer");
		// All weapons share one container, so the first to start creates it and the rest reuse it.
		if(!flowerContainer)
		{
			flowerContainer = new GameObject("FlowerContainer");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(aiHandled)
		{
			return;
		}


		// is perform hold firing, set released to true on mouse down and false after shooting.
		if(Input.GetMouseButtonDown(0))
		{
			// Press marks a fresh shot; without hold fire only one shot is fired per press.
			releasedFire = true;
		}
		if(Input.GetMouseButton(0))
		{
			shootCurrentWeapon();
		}
	}


	public void shootCurrentWeapon()
	{
		// check for fire rate / auttfire perform
		if(Time.timeSinceLevelLoad <= fireDelayThreshold)
		{
			return;
		}
		if(allowHoldFire == false && releasedFire == false)
		{
			return;
		}



		fireDelayThreshold = Time.timeSinceLevelLoad + fireDelay;
		releasedFire = false;

		if(muzzleFlash)
		{
			createMuzzleFlash();
		}
		bulletIndex = 0;
		// Each shot fires bulletPerShot rays with their own random spread, such as several
		// pellets.
		while(bulletIndex<bulletPerShot)
		{
			if(!aiHandled)
			{
				fireSingleBulletPlayer();
			}else{
				fireSingleBulletAI();
			}
			bulletIndex++;
		}
		
	}



	void createMuzzleFlash()
	{
		// create muzzle flash at the left of screen.
		muzzle = Instantiate(muzzleFlash,muzzleLocator.position,muzzleLocator.rotation)as GameObject;
		// Parenting keeps the flash at the muzzle while the weapon moves.
		muzzle.transform.parent = muzzleLocator;
	}


	void fireSingleBulletAI()
	{
		//rotate muzzle to fit AI
		Quaternion lookRotation = Quaternion.LookRotation(muzzleLocator.position - movePlayer.currentPlayer.transform.position, Vector3.forward);
		lookRotation = Quaternion.Euler(lookRotation.eulerAngles.x,lookRotation.eulerAngles.y - 180,0); // make agent face target.
		muzzleLocator.rotation = Quaternion.Slerp(muzzleLocator.rotation, lookRotation, Time.deltaTime*4f);

		// apply random offset
		muzzleLocator.localRotation *= Quaternion.Euler(Random.Range(-1f, 1f)*weaponRandomOffsetRadius,
														Random.Range(-1f, 1f)*weaponRandomOffsetRadius,
														0);

		forwardRay = muzzleLocator.TransformDirection(Vector3.forward);

		if(Physics.Raycast(muzzleLocator.position, forwardRay, out hit, Mathf.Infinity))
		{
			// Aligns the mark with the surface normal and then the hit object's forward, so marks
			// lie flat on the surface.
			quatHit = Quaternion.FromToRotation(hit.transform.up, hit.normal);
			quatForward = Quaternion.FromToRotation(Vector3.forward, hit.transform.forward);
			// combine the rotations
			quatC = quatHit * quatForward;

			//blood
			if(hit.transform.gameObject.layer == 10)
			{
				instance = Instantiate(blood, hit.point, quatC)as GameObject;
				instance.transform.parent = hit.transform;
				
			}
			else{
				// random flower slection
				instance = Instantiate(flower[Random.Range(0,randFlower)], hit.point, quatC)as GameObject;
				instance.transform.Rotate(new Vector3(0,360*Random.value,0));
				instance.transform.parent = flowerContainer.transform;
				
				// save flower to list.
				handleWeapons.flowerList.Insert(0,instance);
				// Newest marks go to the front; once the count reaches maxFlowers the oldest at
				// the back is destroyed, so at most maxFlowers-1 remain.
				if(handleWeapons.flowerList.Count >= handleWeapons.maxFlowers)
				{
					Destroy(handleWeapons.flowerList[handleWeapons.flowerList.Count-1]); //remove from scene
					handleWeapons.flowerList.RemoveAt(handleWeapons.flowerList.Count-1);
				}
				
			}
		}
		
	}



	void fireSingleBulletPlayer()
	{
		// create ray in screen position based on reticule position.
		
		ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width/2f + Random.Range(-1f, 1f)*weaponRandomOffsetRadius, 
		                                                 Screen.height/2f + Random.Range(-1f, 1f)*weaponRandomOffsetRadius
		                                                 ,0));
		
		// cast it!
		if(Physics.Raycast(ray, out hit, Mathf.Infinity))
		{

			// match the rotation to the normal and the object rotation
			quatHit = Quaternion.FromToRotation(hit.transform.up, hit.normal);
			quatForward = Quaternion.FromToRotation(Vector3.forward, hit.transform.forward);
			// combine the rotations
			quatC = quatHit * quatForward;
			
			//blood, don't create a bullet hole
			if(hit.transform.gameObject.layer == 9)
			{
				
				
				
				instance = Instantiate(blood, hit.point, quatC)as GameObject;
				
				
				
				//child to hit object
				instance.transform.parent = hit.transform;
				
				healthAgent enemy = hit.transform.root.gameObject.GetComponent<healthAgent>();
				if(enemy)
				{
					// Registering the hit before lowering health puts an idle enemy into Cautious
					// on the first hit.
					enemy.setHitRegistry();
					enemy.currentHealth -= damagePerBullet;
				}
				
			}
			else{
				
				
				// random flower slection
				instance = Instantiate(flower[Random.Range(0,randFlower)], hit.point, quatC)as GameObject;
				
				instance.transform.Rotate(new Vector3(0,360*Random.value,0));
				
				
				instance.transform.parent = flowerContainer.transform;
				
				// save flower to list.
				handleWeapons.flowerList.Insert(0,instance);
				if(handleWeapons.flowerList.Count >= handleWeapons.maxFlowers)
				{
					Destroy(handleWeapons.flowerList[handleWeapons.flowerList.Count-1]); //remove from scene
					handleWeapons.flowerList.RemoveAt(handleWeapons.flowerList.Count-1);
				}
				
			}
		}
		
		
	}



}
