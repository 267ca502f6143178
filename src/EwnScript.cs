using UnityEngine;

/// <summary>
/// Both callbacks are empty, so adding this component changes nothing at runtime.
/// </summary>
public class EwnScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
