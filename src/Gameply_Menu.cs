/*
 * Shows one of ten level objects when the gameplay scene starts, chosen by the static
 * MainMenu.LevelSelected that the menu or the next-level button set before loading this scene.
 * Each branch activates its own object and deactivates the other nine, so objects left enabled in
 * the scene do not overlap.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Gameply_Menu : MonoBehaviour {
	/// <summary>
	/// One root object per level; all ten must be assigned in the Inspector, because every branch
	/// calls SetActive on all of them.
	/// </summary>
	public GameObject Lev_1;
	public GameObject Lev_2;
	public GameObject Lev_3;
	public GameObject Lev_4;
	public GameObject Lev_5;
	public GameObject Lev_6;
	public GameObject Lev_7;
	public GameObject Lev_8;
	public GameObject Lev_9;
	public GameObject Lev_10;
	// Use this for initialization
	void Start () 
	{
		// The value is read once, in Start. A value outside 1 to 10, such as 0, the default of the
		// static field, matches no branch and leaves every object as it was authored in the scene.
		if (MainMenu.LevelSelected == 1) 
		{
			// Level 1: only Lev_1 stays active.
			Lev_1.SetActive (true);
			Lev_2.SetActive (false);
			Lev_3.SetActive (false);
			Lev_4.SetActive (false);
			Lev_5.SetActive (false);
			Lev_6.SetActive (false);
			Lev_7.SetActive (false);
			Lev_8.SetActive (false);
			Lev_9.SetActive (false);
			Lev_10.SetActive (false);
		}
		else if (MainMenu.LevelSelected == 2) 
		{
			Lev_1.SetActive (false);
			Lev_2.SetActive (true);
			Lev_3.SetActive (false);
			Lev_4.SetActive (false);
			Lev_5.SetActive (false);
			Lev_6.SetActive (false);
			Lev_7.SetActive (false);
			Lev_8.SetActive (false);
			Lev_9.SetActive (false);
			Lev_10.SetActive (false);
		} 
		else if (MainMenu.LevelSelected == 3) 
		{
			Lev_1.SetActive (false);
			Lev_2.SetActive (false);
			Lev_3.SetActive (true);
			Lev_4.SetActive (false);
			Lev_5.SetActive (false);
			Lev_6.SetActive (false);
			Lev_7.SetActive (false);
			Lev_8.SetActive (false);
			Lev_9.SetActive (false);
			Lev_10.SetActive (false);
		}
		else if (MainMenu.LevelSelected ==4) 
		{
			// Example: LevelSelected 4 takes this branch, so only Lev_4 is shown and the other
			// nine are hidden.
			Lev_1.SetActive (false);
			Lev_2.SetActive (false);
			Lev_3.SetActive (false);
			Lev_4.SetActive (true);
			Lev_5.SetActive (false);
			Lev_6.SetActive (false);
			Lev_7.SetActive (false);
			Lev_8.SetActive (false);
			Lev_9.SetActive (false);
			Lev_10.SetActive (false);
		}
		else if (MainMenu.LevelSelected == 5) 
		{
			Lev_1.SetActive (false);
			Lev_2.SetActive (false);
			Lev_3.SetActive (false);
			Lev_4.SetActive (false);
			Lev_5.SetActive (true);
			Lev_6.SetActive (false);
			Lev_7.SetActive (false);
			Lev_8.SetActive (false);
			Lev_9.SetActive (false);
			Lev_10.SetActive (false);
		}
		else if (MainMenu.LevelSelected == 6) 
		{
			Lev_1.SetActive (false);
			Lev_2.SetActive (false);
			Lev_3.SetActive (false);
			Lev_4.SetActive (false);
			Lev_5.SetActive (false);
			Lev_6.SetActive (true);
			Lev_7.SetActive (false);
			Lev_8.SetActive (false);
			Lev_9.SetActive (false);
			Lev_10.SetActive (false);
		}
		else if (MainMenu.LevelSelected == 7) 
		{
			Lev_1.SetActive (false);
			Lev_2.SetActive (false);
			Lev_3.SetActive (false);
			Lev_4.SetActive (false);
			Lev_5.SetActive (false);
			Lev_6.SetActive (false);
			Lev_7.SetActive (true);
			Lev_8.SetActive (false);
			Lev_9.SetActive (false);
			Lev_10.SetActive (false);
		}
		else if (MainMenu.LevelSelected == 8) 
		{
			Lev_1.SetActive (false);
			Lev_2.SetActive (false);
			Lev_3.SetActive (false);
			Lev_4.SetActive (false);
			Lev_5.SetActive (false);
			Lev_6.SetActive (false);
			Lev_7.SetActive (false);
			Lev_8.SetActive (true);
			Lev_9.SetActive (false);
			Lev_10.SetActive (false);
		}
		else if (MainMenu.LevelSelected == 9) 
		{
			Lev_1.SetActive (false);
			Lev_2.SetActive (false);
			Lev_3.SetActive (false);
			Lev_4.SetActive (false);
			Lev_5.SetActive (false);
			Lev_6.SetActive (false);
			Lev_7.SetActive (false);
			Lev_8.SetActive (false);
			Lev_9.SetActive (true);
			Lev_10.SetActive (false);
		}
		else if (MainMenu.LevelSelected == 10) 
		{
			Lev_1.SetActive (false);
			Lev_2.SetActive (false);
			Lev_3.SetActive (false);
			Lev_4.SetActive (false);
			Lev_5.SetActive (false);
			Lev_6.SetActive (false);
			Lev_7.SetActive (false);
			Lev_8.SetActive (false);
			Lev_9.SetActive (false);
			// Level 10, the highest value handled, activates only Lev_10.
			Lev_10.SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}		

}
