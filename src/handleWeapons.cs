/*
 * Keeps one weapon prefab instance alive and swaps it on mouse-wheel scroll, destroying the old
 * one. It also holds the static decal list and cap that fireWeapon uses to remove the oldest
 * flower.
 */
using UnityEngine;
using System.Collections.Generic;

public class handleWeapons : MonoBehaviour {

	public static List<GameObject> flowerList = new List<GameObject>();
	public static int maxFlowers = 250;

	public GameObject[] weapons;

	int currentSelectedWeapon = 0;
	int lastSelectedWeapon = 0;
	GameObject currentWeapon;
	// Use this for initialization
	void Start () {
	
		//set intial weapon
		currentWeapon = Instantiate(weapons[currentSelectedWeapon])as GameObject;

	}
	
	// Update is called once per frame
	void Update () {

		//detect mouse scroll
		if(Input.GetAxis("Mouse ScrollWheel") > 0)
		{
			currentSelectedWeapon++;
		}

		if(Input.GetAxis("Mouse ScrollWheel") < 0)
		{
			currentSelectedWeapon--;
		}

		// Mathf.Repeat wraps the index both ways: with 3 weapons, scrolling down from 0 gives -1,
		// which becomes 2.
		currentSelectedWeapon = (int)Mathf.Repeat(currentSelectedWeapon, weapons.Length);

		if(currentSelectedWeapon != lastSelectedWeapon)
		{
			lastSelectedWeapon = currentSelectedWeapon;
			Destroy(currentWeapon);
			currentWeapon = Instantiate(weapons[currentSelectedWeapon])as GameObject;

		}
	}
}
