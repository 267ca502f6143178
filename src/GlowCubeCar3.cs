/*
 * Lights a chain of GloCube objects one at a time: only the first starts active, and each trigger
 * with a "GloCube"-tagged collider hides the current cube and shows the next one.
 */
using UnityEngine;

public class GlowCubeCar3 : MonoBehaviour {
	public GameObject[] GloCube;
	int length;
	int DisableCubes;
	int EnableCubes;
	// Use this for initialization
	void Start () 
	{
		length = GloCube.Length;
		DisableCubes = 1;
		while (DisableCubes<GloCube.Length)
		{
			GloCube [DisableCubes].SetActive (false);
			DisableCubes++;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "GloCube") {
			GloCube[EnableCubes].SetActive(false);
			GloCube [EnableCubes + 1].SetActive (true);
			EnableCubes++;
		}
	}
}
