/*
 * Makes a character turn toward a pivot found by name, chosen by whether it is a destination
 * stand. StartWalking sets the walk animation, starts the per-frame turning and swaps from the
 * main camera to the bus cameras, which CheckInCollider later reverses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LookAt : MonoBehaviour
{
	public static LookAt instance;
	public bool isDestinationStand;
	private Transform objectToLook;
	public Animator animator;
	private bool lookAt;
	public GameObject mainCamera;

	void Start ()
	{
		// Only the first instance to start is kept in the static field.
		if (instance == null) 
		{
			instance = this;
		}
		if (!isDestinationStand) 
		{
			objectToLook = GameObject.Find ("BusPivotLookAt").transform;
		} 
		else 
		{
			objectToLook = GameObject.Find ("PivotForSeeing").transform;
		}
		animator = GetComponent<Animator> ();
	}

	public void StartWalking()
	{
		animator.SetBool ("Walk", true);
		lookAt = true;
		StartCoroutine (cameraChange());
	}

	IEnumerator cameraChange()
	{
		yield return new WaitForSeconds (0f);
		mainCamera.SetActive (false);
		GamePlayScript.instance.bus1Camera.SetActive (true);
		GamePlayScript.instance.bus2Camera.SetActive (true);
		GamePlayScript.instance.bus3Camera.SetActive (true);
		GamePlayScript.instance.bus4Camera.SetActive (true);
	}

	void Update ()
	{
		if (lookAt) 
		{
			transform.LookAt (objectToLook);
		}
	}
}
