using UnityEngine;
using Xunit;

// The engine stand-in is static, like Unity: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each job driven from the start as a player would: Host.Run takes the same typed commands.
/// </summary>
public class JobTests {
	readonly StringWriter output = new StringWriter ();

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every one. Output is
	/// redirected before Host.Start so its first prints are caught. The prefs file is deleted
	/// because it persists across tests and runs.
	/// </summary>
	public JobTests () {
		Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
		// DropPassenger is static and entering dropm sets it, so it must be cleared by hand.
		MaleCollision.DropPassenger = false;
		Host.Start ();
	}

	static void Run (params string[] lines) {
		foreach (var line in lines)
			Host.Run (line);
	}

	static bool Shown (string name) {
		return GameObject.Find (name) != null;
	}

	static GameObject Obj (string name) {
		// Throws if no object has the name.
		return Engine.objects.First (g => g.name == name);
	}

	static void ToLevel (string button = "LevelThree") {
		// The 5.1 seconds pass the 5-second loading wait that LevelStartsBehindAdsAndLoadsSceneOne
		// measures, so scene 1 is loaded on return.
		Run ("click Play", "click " + button, "wait 5.1");
	}

	static string[] Levels () {
		// Names of the Lev_ objects still shown, in order 1 to 10.
		return Enumerable.Range (1, 10).Select (i => "Lev_" + i).Where (Shown).ToArray ();
	}

	[Fact]
	public void MenuShowsMainPanelAfterTenSecondsAndUnlocksStoredLevels () {
		PlayerPrefs.SetInt ("level2", 1);
		// The menu must start again to read level2, because the constructor's start ran before the
		// key was stored.
		Host.Start ();
		Assert.Contains ("native banner LC (580x320, TOP_CENTER) would show", output.ToString ());
		// At 9.9 seconds loading is still up. The next 0.1 reaches 10 and swaps it for MainPanel.
		Run ("wait 9.9");
		Assert.True (Shown ("loading") && !Shown ("MainPanel"));
		Run ("wait 0.1");
		Assert.True (!Shown ("loading") && Shown ("MainPanel"));
		Assert.Contains ("native banner LC would go", output.ToString ());
		Run ("click Play");
		Assert.False (Shown ("Lock2"));
	}

	[Fact]
	public void LockStaysWhereKeyIsMissingOrNotOne () {
		// A stored 2 is expected to keep its lock just like a missing key: Lock1 has no key and
		// Lock3 holds 2.
		PlayerPrefs.SetInt ("level3", 2);
		Host.Start ();
		Run ("click Play");
		Assert.True (Shown ("Lock1") && Shown ("Lock3"));
	}

	[Fact]
	public void MenuNavigation () {
		Run ("click Play");
		Assert.True (Shown ("LevelSelection") && !Shown ("MainPanel"));
		Run ("click Back");
		Assert.True (!Shown ("LevelSelection") && Shown ("MainPanel"));
		Run ("key Escape");
		Assert.True (Shown ("Quitpanel"));
		Run ("click No");
		Assert.True (!Shown ("Quitpanel") && Shown ("MainPanel"));
		Run ("click More");
		Assert.Contains ("open https://play.google.com/store/apps/developer", output.ToString ());
		Run ("key Escape", "click Yes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void SoundButtonsMuteAndUnmute () {
		Run ("click SoundOn");
		Assert.True (AudioListener.pause && Shown ("SOundOff") && !Shown ("SOundOn"));
		Run ("click SoundOff");
		Assert.True (!AudioListener.pause && Shown ("SOundOn") && !Shown ("SOundOff"));
	}

	[Fact]
	public void LevelStartsBehindAdsAndLoadsSceneOne () {
		Run ("click Play", "click LevelThree");
		Assert.True (!Shown ("LevelSelection") && Shown ("loading"));
		Assert.Contains ("StartApp splash would show", output.ToString ());
		Assert.Contains ("native banner LoadingLarge (580x320, TOP_CENTER) would show", output.ToString ());
		Run ("wait 4.9");
		// At 4.9 seconds scene 0 is still loaded. By 5.1, scene 1 is loaded and keeps level 3 in
		// the static LevelSelected.
		Assert.Equal (0, Application.loadedLevel);
		Run ("wait 0.2");
		Assert.Contains ("native banner LoadingLarge would go", output.ToString ());
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (3, MainMenu.LevelSelected);
		Assert.Equal (new[] { "Lev_3" }, Levels ());
	}

	[Fact]
	public void OnlyLevelOneResetsCount () {
		PlayerPrefs.SetInt ("count", 5);
		Run ("click Play", "click LevelTwo");
		Assert.Equal (5, PlayerPrefs.GetInt ("count"));
		// Level two left count at 5, and a fresh menu is needed to try level one, which resets it
		// to 0.
		Host.Start ();
		Run ("click Play", "click LevelOne");
		Assert.Equal (0, PlayerPrefs.GetInt ("count"));
	}

	[Fact]
	public void LevelSetupKeepsOnlyTheSelectedLevel () {
		ToLevel ("LevelTen");
		Assert.Equal (new[] { "Lev_10" }, Levels ());
	}

	[Fact]
	public void LevelSetupOutsideOneToTenLeavesEveryLevel () {
		ToLevel ();
		// LevelSelected is static, so 11 survives the restart's reload. The test expects no Lev_
		// object hidden, so all 10 remain.
		MainMenu.LevelSelected = 11;
		Run ("click restart", "wait 0.1");
		Assert.Equal (10, Levels ().Length);
	}

	[Fact]
	public void PauseResumeRestartAndMainMenu () {
		ToLevel ();
		Run ("click pause");
		Assert.True (Time.timeScale == 0 && RCCCarControllerV2.SteeringDraw && Shown ("PausePanel"));
		Assert.Contains ("AppLovin interstitial would show", output.ToString ());
		Run ("click resume");
		Assert.True (Time.timeScale == 1 && !RCCCarControllerV2.SteeringDraw && !Shown ("PausePanel"));
		foreach (var button in new[] { "restart", "restart1" }) {
			// A different Bus object after the reload shows the scene was rebuilt, not just
			// unpaused.
			var bus = Obj ("Bus");
			Run ("click pause", "click " + button, "wait 0.1");
			Assert.True (Time.timeScale == 1 && Application.loadedLevel == 1 && !Shown ("PausePanel"));
			Assert.NotSame (bus, Obj ("Bus"));
		}
		Run ("click pause", "click main_menu");
		Assert.Contains ("AdMob interstitial would show", output.ToString ());
		Assert.True (Time.timeScale == 1 && Application.loadedLevel == 0);
	}

	[Fact]
	public void PauseShowsOneAdPerSceneLoad () {
		ToLevel ();
		Run ("click pause", "click resume", "click pause");
		// A second pause in the same scene load prints no second AppLovin line. After the restart
		// reloads the scene, one more pause makes two in all.
		Assert.Single (output.ToString ().Split ('\n'), l => l.Contains ("AppLovin"));
		Run ("click restart", "wait 0.1", "click pause");
		Assert.Equal (2, output.ToString ().Split ('\n').Count (l => l.Contains ("AppLovin")));
	}

	[Fact]
	public void NextLoadsTheFollowingLevel () {
		ToLevel ();
		Run ("click Next", "wait 0.1");
		Assert.Equal (4, MainMenu.LevelSelected);
		Assert.Equal (new[] { "Lev_4" }, Levels ());
	}

	[Fact]
	public void NextPastLevelTenLoadsNothing () {
		ToLevel ("LevelTen");
		var bus = Obj ("Bus");
		Run ("click Next", "wait 0.1");
		Assert.Equal (11, MainMenu.LevelSelected);
		// The same Bus object shows that no scene was reloaded past level 10.
		Assert.Same (bus, Obj ("Bus"));
	}

	[Fact]
	public void PickAndDropSigns () {
		ToLevel ();
		// Both signs start hidden. Picking up shows Drop, dropping off adds Parking, and a new
		// pickup hides Parking again.
		Assert.True (!Shown ("Drop") && !Shown ("Parking"));
		Run ("enter pickf");
		Assert.True (Shown ("Drop") && !Shown ("Parking"));
		Run ("enter dropf");
		Assert.True (Shown ("Drop") && Shown ("Parking"));
		Run ("enter pickm");
		Assert.True (Shown ("Drop") && !Shown ("Parking"));
		Run ("enter dropm");
		Assert.True (Shown ("Parking"));
	}

	[Fact]
	public void PickUpAndDropOffViews () {
		ToLevel ();
		Run ("enter pickm");
		Assert.True (Obj ("M").GetComponent<PassengerScript> ().enabled && Shown ("MainCam") && !Shown ("RccMainCam"));
		// The entered pickm trigger is destroyed.
		Assert.DoesNotContain (Engine.objects, g => g.tag == "pickm");
		Run ("wait 3");
		Assert.True (Shown ("RccMainCam") && !Shown ("MainCam"));
		Run ("enter pickf", "enter dropm");
		Assert.True (Shown ("MD") && Obj ("MD").GetComponent<PassengerScript> ().enabled && MaleCollision.DropPassenger);
		Assert.True (Shown ("MainCam1") && !Shown ("RccMainCam") && !Shown ("Drop"));
		Run ("wait 3");
		Assert.True (Shown ("RccMainCam") && !Shown ("MainCam1"));
	}

	[Fact]
	public void PassengerWalksToNearerDoorBoardsThenIdlesAndHides () {
		ToLevel ();
		Run ("wait 3.5");
		var bus = Obj ("Bus");
		var m = Obj ("M");
		// Entering pickm is expected to zero x and z of the velocity but keep y at 2.
		bus.GetComponent<Rigidbody> ().velocity = new Vector3 (1, 2, 3);
		Run ("enter pickm", "wait 1");
		Assert.Equal ("maleWalk", m.GetComponent<Animation> ().clip);
		// M starts at (-10, 0, 2). Door1 at x -1.5 is about 8.73 away and Door2 at x 1.5 about
		// 11.67, so M heads for Door1. One second at speed 3 leaves about 5.73.
		Assert.InRange (Vector3.Distance (m.transform.position, Obj ("Door1").transform.position), 5.6f, 5.8f);
		Assert.Equal (new Vector3 (0, 2, 0), bus.GetComponent<Rigidbody> ().velocity);
		Run ("wait 1.5");
		// After 1.5 seconds more, M has boarded: hidden and parented to the bus.
		Assert.True (!m.activeSelf && m.transform.parent == bus.transform);
		// Shown again by hand to watch the idle stage. M still shows maleIdle at 1.9 seconds and
		// is hidden by 2.1, which brackets the disappearAfter of 2 set in Scenes.
		m.SetActive (true);
		Run ("wait 1.9");
		Assert.True (m.activeSelf && m.GetComponent<Animation> ().clip == "maleIdle");
		Run ("wait 0.2");
		Assert.False (m.activeSelf);
	}

	[Fact]
	public void PassengerBranches () {
		ToLevel ();
		var m = Obj ("M");
		// At (0, 0, 10) both doors are sqrt(102.25), about 10.11, away. x > 0 shows the tie goes
		// to Door2. Female plays walk and idle, not the male clips.
		m.transform.position = new Vector3 (0, 0, 10);
		m.GetComponent<PassengerScript> ().Gender = PassengerScript.gender.Female;
		Run ("enter pickm", "wait 0.1");
		Assert.True (m.transform.position.x > 0 && m.GetComponent<Animation> ().clip == "walk");
		Run ("wait 3");
		m.SetActive (true);
		Run ("wait 0.1");
		Assert.Equal ("idle", m.GetComponent<Animation> ().clip);
		// With DropPassenger set, the idle passenger hides within about a frame.
		MaleCollision.DropPassenger = true;
		Run ("wait 0.02");
		Assert.False (m.activeSelf);
	}

	[Fact]
	public void PoliceBoardsAndWalksOnInTheBus () {
		ToLevel ();
		var police = Obj ("Police");
		Assert.Equal ("Walk", police.GetComponent<Animation> ().clip);
		Run ("wait 4");
		Assert.True (!police.activeSelf && police.transform.parent == Obj ("Bus").transform);
		var position = police.transform.position;
		// The clip is cleared to show the script plays Walk again. The unchanged position shows
		// the boarded officer does not move.
		police.GetComponent<Animation> ().Play ("none");
		police.SetActive (true);
		Run ("wait 1");
		Assert.True (police.activeSelf && police.GetComponent<Animation> ().clip == "Walk");
		Assert.Equal (position, police.transform.position);
	}

	[Fact]
	public void GlowCubesLightOneAfterAnother () {
		ToLevel ();
		// Only Cube0 of the four starts active.
		Assert.Equal (new[] { "Cube0" }, Engine.objects.Where (g => g.tag == "GloCube" && g.activeSelf).Select (g => g.name));
		Run ("enter pickf");
		Assert.True (Shown ("Cube0") && !Shown ("Cube1"));
		Run ("enter GloCube");
		Assert.True (!Shown ("Cube0") && Shown ("Cube1"));
	}

	[Fact]
	public void RoadSurfaceMaterial () {
		ToLevel ();
		var material = Obj ("Surface").GetComponent<MeshRenderer> ().sharedMaterial;
		// Type 0 gives a clone of surfaceMaterial at full alpha. Type 2 and opacity 0.5, set after
		// the restart and before the wait, give a clone of surfaceAlphaMaterial at alpha 0.5.
		Assert.True (material.name == "surfaceMaterial(Clone)" && material.color.a == 1);
		Run ("click restart");
		Obj ("Marker").GetComponent<MarkerScript> ().objectScript = new MarkerObjectScript { materialType = 2, surfaceOpacity = 0.5f };
		Run ("wait 0.1");
		material = Obj ("Surface").GetComponent<MeshRenderer> ().sharedMaterial;
		Assert.True (material.name == "surfaceAlphaMaterial(Clone)" && material.color.a == 0.5f);
	}
}
