/*
 * Runs the main menu. After a ten-second loading screen with a banner ad, it shows the main panel
 * and hides the lock image of each level whose saved flag is 1. Button calls switch between the
 * main, level-select and quit panels. Each level button hides level selection and starts a
 * coroutine that shows the loading panel and ads for five seconds. The coroutine then loads scene
 * 1 and stores the chosen level in the static LevelSelected, which the gameplay scene reads in
 * Start.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class MainMenu : MonoBehaviour {
	public GameObject loading;
	public GameObject MainPanel;
	public GameObject LevelSelection;
	public GameObject Quitpanel;	
	public GameObject SOundOn;
	public GameObject SOundOff;
	/// <summary>
	/// Static, so it survives scene loads. A level coroutine sets it to a value from 1 to 10, it is
	/// 0 before any coroutine has set it, and GamePly.Next increments it.
	/// </summary>
	public static int LevelSelected;

	/// <summary>
	/// Lock overlays in level order: index 0 for "level1" through index 9 for "level10", so at
	/// least ten entries are needed.
	/// </summary>
	public GameObject[] lockImages;

	// Use this for initialization
	void Start () 
	{
		// The coroutine runs alongside the rest of Start; the lock checks below finish in this
		// frame while the loading wait continues.
		StartCoroutine (loadingscr ());

		// PlayerPrefs.GetInt returns 0 for a missing key, so a level stays locked until its key
		// has been saved as 1; any other value also keeps the lock.
		if (PlayerPrefs.GetInt ("level1") == 1) {
			lockImages [0].SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("level2") == 1) {
			lockImages [1].SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("level3") == 1) {
			lockImages [2].SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("level4") == 1) {
			lockImages [3].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("level5") == 1) {
			lockImages [4].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("level6") == 1) {
			lockImages [5].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("level7") == 1) {
			lockImages [6].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("level8") == 1) {
			lockImages [7].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("level9") == 1) {
			lockImages [8].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("level10") == 1) {
			lockImages [9].SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Escape, which is also the back key on Android, opens the quit panel; Yes then quits, and
		// No hides the panel and shows the main panel.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			Quitpanel.SetActive (true);
		}
	}

	public void Play()
	{		
		MainPanel.SetActive (false);		
		LevelSelection.SetActive (true);

	}

	public void Back()
	{
		LevelSelection.SetActive (false);		
		MainPanel.SetActive (true);
	}

	public void SoundOn()
	{
		// Pausing the global AudioListener silences all audio; the two button objects are swapped
		// so the other one is offered next.
		AudioListener.pause = true;
		SOundOn.SetActive (false);
		SOundOff.SetActive (true);
	}

	public void SoundOff()
	{
		// Resumes global audio and swaps the buttons back, mirroring SoundOn.
		AudioListener.pause = false;
		SOundOff.SetActive (false);
		SOundOn.SetActive (true);
	}

	public void More()
	{
			// Hands a store listing address to the platform's URL handler.
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}
		
	public void Yes()
	{
        Application.Quit ();		
	}

	public void No()
	{
		Quitpanel.SetActive(false);
		MainPanel.SetActive(true);
	}	
		
	public void LevelOne()
	{
		// Only level one resets the saved "count" value to 0; the other level buttons leave it
		// unchanged.
		PlayerPrefs.SetInt ("count", 0);
		LevelSelection.SetActive(false);
		// Hiding the selection panel first keeps its buttons from starting a second coroutine
		// while this one waits.
		StartCoroutine(level01());
	}

	public void LevelTwo()
	{
		LevelSelection.SetActive(false);
		StartCoroutine(level02());
	}

	public void LevelThree()
	{
		LevelSelection.SetActive(false);
		StartCoroutine (level03());
	}

	public void LevelFour()
	{
		LevelSelection.SetActive(false);
		StartCoroutine (level04());
	}
		
	public void LevelFive()
	{
		LevelSelection.SetActive(false);
		StartCoroutine (level05());
	}		
		
	public void LevelSix()
	{
		LevelSelection.SetActive(false);
		StartCoroutine (level06());
	}		
		
	public void LevelSeven()
	{
		LevelSelection.SetActive(false);
		StartCoroutine (level07());
	}		
		
	public void LevelEight()
	{
		LevelSelection.SetActive(false);
		StartCoroutine (level08());
	}		
		
	public void LevelNine()
	{
		LevelSelection.SetActive(false);
		StartCoroutine (level09());
	}		
		
	public void LevelTen()
	{
		LevelSelection.SetActive(false);
		StartCoroutine (level010());
	}

	IEnumerator loadingscr()
	{
		// The banner is registered under the tag "LC", and the same tag is passed to
		// removeNativeBanner after the wait.
		admob.Admob.Instance ().showNativeBannerRelative (new admob.AdSize (580, 320), admob.AdPosition.TOP_CENTER, 0, "ca-app-pub-0000000000000000/0000000000", "LC");
		// WaitForSeconds uses scaled time, so this ten-second wait only ends while Time.timeScale
		// is above 0; GamePly sets it to 1 before loading this scene.
		yield return new WaitForSeconds (10f);
        admob.Admob.Instance().removeNativeBanner("LC");
        // The loading panel hides and the main panel appears only after the wait.
        loading.SetActive (false);
		MainPanel.SetActive (true);
	}			

	/// <summary>
	/// This is the shared sequence of the ten level coroutines, which differ only in the value
	/// stored. Each one shows the loading panel, then shows an interstitial if one is ready or a
	/// splash ad from the second ad library. It keeps a native banner tagged "LoadingLarge" up for
	/// five seconds, removes it, and then loads scene 1.
	/// </summary>
	IEnumerator level01()
	{
        loading.SetActive(true);

        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
        }
        else
        {

            StartApp.StartAppWrapper.showSplash();
        }
        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(580, 320), admob.AdPosition.TOP_CENTER, 0, "ca-app-pub-0000000000000000/0000000000", "LoadingLarge");

        yield return new WaitForSeconds (5f);
        admob.Admob.Instance().removeNativeBanner("LoadingLarge");

        // Every level loads the same scene index 1, and the level itself is picked there from
        // LevelSelected; 1 here shows Lev_1.
        Application.LoadLevel (1);					
		LevelSelected = 1;
	}		

	/// <summary>
	/// Identical to level01 except LevelSelected becomes 2.
	/// </summary>
	IEnumerator level02()
	{
        loading.SetActive(true);

        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
        }
        else
        {

            StartApp.StartAppWrapper.showSplash();
        }
        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(580, 320), admob.AdPosition.TOP_CENTER, 0, "ca-app-pub-0000000000000000/0000000000", "LoadingLarge");

        yield return new WaitForSeconds (5f);
        admob.Admob.Instance().removeNativeBanner("LoadingLarge");

        Application.LoadLevel (1);						
		LevelSelected = 2;	
	}		

	IEnumerator level03()
	{
        loading.SetActive(true);

        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
        }
        else
        {

            StartApp.StartAppWrapper.showSplash();
        }
        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(580, 320), admob.AdPosition.TOP_CENTER, 0, "ca-app-pub-0000000000000000/0000000000", "LoadingLarge");

        yield return new WaitForSeconds (5f);
        admob.Admob.Instance().removeNativeBanner("LoadingLarge");

        Application.LoadLevel (1);				
		LevelSelected = 3;
	}		

	IEnumerator level04()
	{
        loading.SetActive(true);

        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
        }
        else
        {

            StartApp.StartAppWrapper.showSplash();
        }
        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(580, 320), admob.AdPosition.TOP_CENTER, 0, "ca-app-pub-0000000000000000/0000000000", "LoadingLarge");

        yield return new WaitForSeconds (5f);
        admob.Admob.Instance().removeNativeBanner("LoadingLarge");
        
		Application.LoadLevel (1);			
		LevelSelected = 4;
	}

	IEnumerator level05()
	{
        loading.SetActive(true);

        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
        }
        else
        {

            StartApp.StartAppWrapper.showSplash();
        }
        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(580, 320), admob.AdPosition.TOP_CENTER, 0, "ca-app-pub-0000000000000000/0000000000", "LoadingLarge");

        yield return new WaitForSeconds (5f);
        admob.Admob.Instance().removeNativeBanner("LoadingLarge");
        
        Application.LoadLevel (1);				
		LevelSelected = 5;
	}		

	IEnumerator level06()
	{
        loading.SetActive(true);

        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
        }
        else
        {

            StartApp.StartAppWrapper.showSplash();
        }
        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(580, 320), admob.AdPosition.TOP_CENTER, 0, "ca-app-pub-0000000000000000/0000000000", "LoadingLarge");

        yield return new WaitForSeconds (5f);
        admob.Admob.Instance().removeNativeBanner("LoadingLarge");
        
        Application.LoadLevel (1);			
		LevelSelected = 6;
	}	

	IEnumerator level07()
	{
        loading.SetActive(true);

        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
        }
        else
        {

            StartApp.StartAppWrapper.showSplash();
        }
        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(580, 320), admob.AdPosition.TOP_CENTER, 0, "ca-app-pub-0000000000000000/0000000000", "LoadingLarge");

        yield return new WaitForSeconds (5f);
        admob.Admob.Instance().removeNativeBanner("LoadingLarge");
        
        Application.LoadLevel (1);			
		LevelSelected = 7;
	}		

	IEnumerator level08()
	{
        loading.SetActive(true);

        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
        }
        else
        {

            StartApp.StartAppWrapper.showSplash();
        }
        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(580, 320), admob.AdPosition.TOP_CENTER, 0, "ca-app-pub-0000000000000000/0000000000", "LoadingLarge");

        yield return new WaitForSeconds (5f);
        admob.Admob.Instance().removeNativeBanner("LoadingLarge");
        
        Application.LoadLevel (1);			
		LevelSelected = 8;
	}

	IEnumerator level09()
	{
        loading.SetActive(true);

        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
        }
        else
        {

            StartApp.StartAppWrapper.showSplash();
        }
        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(580, 320), admob.AdPosition.TOP_CENTER, 0, "ca-app-pub-0000000000000000/0000000000", "LoadingLarge");

        yield return new WaitForSeconds (5f);
        admob.Admob.Instance().removeNativeBanner("LoadingLarge");
        
        Application.LoadLevel (1);			
		LevelSelected = 9;
	}	

	IEnumerator level010()
	{
        loading.SetActive(true);

        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
        }
        else
        {

            StartApp.StartAppWrapper.showSplash();
        }
        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(580, 320), admob.AdPosition.TOP_CENTER, 0, "ca-app-pub-0000000000000000/0000000000", "LoadingLarge");

        yield return new WaitForSeconds (5f);
        admob.Admob.Instance().removeNativeBanner("LoadingLarge");
        
        Application.LoadLevel (1);			
		// 10 is the highest value stored, and Gameply_Menu has a branch for each value from 1
		// through 10.
		LevelSelected = 10;			
	}	
}
