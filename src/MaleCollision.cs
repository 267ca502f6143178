/*
 * Reacts to male passenger triggers. A "pickm" trigger enables the PassengerScript M, destroys the
 * trigger object and shows MainCam for three seconds. A "dropm" trigger activates MD, sets the
 * static DropPassenger flag and shows MainCam1 for three seconds. Each camera switch ends with
 * RccMainCam enabled again.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using System.Collections;

public class MaleCollision : MonoBehaviour {
	public PassengerScript M;
	public PassengerScript MD;
	/// <summary>
	/// Static and read in PassengerScript.Update: true from a drop until the next pick-up.
	/// </summary>
	public static bool DropPassenger;
	public GameObject RccMainCam;
	public GameObject MainCam;
	public GameObject MainCam1;
	public GameObject Drop;
	// Use this for initialization
	void Start () 
	{
		MainCam1.SetActive (false);
		MainCam.SetActive (false);
		MD.transform.gameObject.SetActive (false);
		M.enabled = false;
		MD.enabled = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void OnTriggerEnter (Collider other) 
	{
		if (other.gameObject.tag == "pickm") 
		{
			M.enabled = true;
			DropPassenger = false;
			StartCoroutine (CamEnable ());
			Destroy (other.gameObject);
			StartCoroutine (CamLoading ());
		}
		if (other.gameObject.tag == "dropm") 
		{
			MD.transform.gameObject.SetActive (true);
			MD.enabled = true;
			DropPassenger = true;
			StartCoroutine (CamLoading2 ());
			StartCoroutine (DisAble ());
			Drop.SetActive (false);
		}
	}

	IEnumerator CamLoading()
	{
		// A zero-second wait still yields, so the switch happens on a later frame, before
		// CamEnable's three-second restore.
		yield return new WaitForSeconds (0f);		
		RccMainCam.SetActive (false);
		MainCam.SetActive (true);
	}

	IEnumerator CamEnable()
	{
		yield return new WaitForSeconds (3f);
		RccMainCam.SetActive (true);
		MainCam.SetActive (false);
		MainCam1.SetActive (false);
	}	

	IEnumerator com()
	{
		yield return new WaitForSeconds (3f);
	}

	IEnumerator CamLoading2()
	{
		yield return new WaitForSeconds (0f);		
		RccMainCam.SetActive (false);
		MainCam1.SetActive (true);
	}

	IEnumerator DisAble()
	{
		yield return new WaitForSeconds (3f);
		RccMainCam.SetActive (true);
		MainCam.SetActive (false);
		MainCam1.SetActive (false);
	}
}
