/*
 * Handles the in-game pause, resume, restart, menu and next-level buttons by setting
 * Time.timeScale, toggling the pause panel and a static steering flag, and loading scenes by
 * index.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Advertisements;


public class GamePly : MonoBehaviour {
	public GameObject PausePanel;
	public GameObject FailPanel;
	public GameObject steering;

    public bool once;
	// Use this for initialization
	void Start () 
	{		
		RCCCarControllerV2.SteeringDraw = false;
        once = true;
    }
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void pause()
	{
		Time.timeScale = 0;
		RCCCarControllerV2.SteeringDraw = true;	
		PausePanel.SetActive(true);
        // The once flag, set in Start, lets only the first pause per scene load show an ad: the
        // ready ad if there is one, otherwise the other interstitial.
        if (once)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
                once = false;
            }
            else
            {
                AppLovin.ShowInterstitial();
                once = false;
            }

        }
    }

	public void main_menu()
	{
		// Time.timeScale is global and survives scene loads, so it is reset to 1 first; the menu's
		// timed waits would not advance at 0.
		Time.timeScale = 1;
		PausePanel.SetActive (false);
        admob.Admob.Instance().showInterstitial();
        Application.LoadLevel (0);
	}

	public void restart()
	{
		Time.timeScale = 1;
		PausePanel.SetActive (false);
        Application.LoadLevel(Application.loadedLevel);
    }		

	public void restart1()
	{
		Time.timeScale = 1;
		PausePanel.SetActive (false);
		Application.LoadLevel(Application.loadedLevel);
    }

	public void resume()
	{
		PausePanel.SetActive (false);
		RCCCarControllerV2.SteeringDraw = false;					
		Time.timeScale = 1;		
	}		
		
	public void Next()
	{
		Time.timeScale = 1;
		// LevelSelected is static, so the increment reaches the reloaded gameplay scene; for
		// example, 4 becomes 5 and scene 1 loads, while 10 becomes 11 and nothing loads.
		MainMenu.LevelSelected++;
		if (MainMenu.LevelSelected >=1 && MainMenu.LevelSelected<=10) {
			Application.LoadLevel (1);
        }
	}
		
}
