/*
 * Shows or hides two scene objects as this object enters tagged triggers: a pick-up tag ("pickf"
 * or "pickm") reveals Drop and hides Parking, and a drop tag ("dropf" or "dropm") reveals Parking.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Analytics;

public class EnableDisable : MonoBehaviour {
	public GameObject Drop;
	public GameObject Parking;
	// Use this for initialization
	void Start () {	
		// Both start hidden until a trigger is entered.
		Drop.SetActive (false);
		Parking.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.tag == "pickf") {
			Drop.SetActive (true);
			Parking.SetActive (false);
		}
		if (obj.gameObject.tag == "dropf") {
			Parking.SetActive (true);
		}
		if (obj.gameObject.tag == "pickm") {
			Drop.SetActive (true);
			Parking.SetActive (false);
		}
		if (obj.gameObject.tag == "dropm") {
			Parking.SetActive (true);
		}
	}

}
