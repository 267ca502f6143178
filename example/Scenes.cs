/*
 * Build takes a scene index and makes that scene's objects from nothing: 0 gives the menu, and any
 * other index gives the level. Make creates every object with its tag, active flag and parent
 * already set. Trigger adds a tagged collider to such an object, and Passenger adds an animated
 * walking script to one. The scripts are wired to objects made here, so both scenes run with no
 * scene files.
 */
using UnityEngine;

/// <summary>
/// Builds the game's two scenes in code, in place of Unity's scene files: scene 0 the menu,
/// scene 1 the level, with every field the scripts read wired.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Any index other than 0 builds the level, so 2 or -1 also give scene 1's objects.
	/// </summary>
	public static void Build (int index) {
		if (index == 0)
			Menu ();
		else
			Level ();
	}

	/// <summary>
	/// With parent null the object sits at the root. An inactive parent also keeps its children out
	/// of the hierarchy.
	/// </summary>
	static GameObject Make (string name, bool active = true, GameObject parent = null, string tag = "Untagged") {
		var obj = new GameObject (name) { tag = tag };
		obj.SetActive (active);
		obj.transform.parent = parent?.transform;
		return obj;
	}

	static void Menu () {
		var menu = Make ("Menu").AddComponent<MainMenu> ();
		menu.loading = Make ("loading");
		menu.MainPanel = Make ("MainPanel", false);
		menu.LevelSelection = Make ("LevelSelection", false);
		menu.Quitpanel = Make ("Quitpanel", false);
		menu.SOundOn = Make ("SOundOn");
		menu.SOundOff = Make ("SOundOff", false);
		// Lock1 to Lock10 hang under the inactive LevelSelection, so they stay out of sight until
		// that panel is shown.
		menu.lockImages = Enumerable.Range (1, 10).Select (i => Make ("Lock" + i, true, menu.LevelSelection)).ToArray ();
	}

	static void Level () {
		var menu = Make ("Gameply_Menu").AddComponent<Gameply_Menu> ();
		for (int i = 1; i <= 10; i++)
			typeof (Gameply_Menu).GetField ("Lev_" + i).SetValue (menu, Make ("Lev_" + i));
		Make ("GamePly").AddComponent<GamePly> ().PausePanel = Make ("PausePanel", false);

		var bus = Make ("Bus", tag: "Player");
		bus.AddComponent<Rigidbody> ();
		Make ("Door1", parent: bus).transform.position = new Vector3 (-1.5f, 0, 0);
		Make ("Door2", parent: bus).transform.position = new Vector3 (1.5f, 0, 0);
		var signs = bus.AddComponent<EnableDisable> ();
		signs.Drop = Make ("Drop");
		signs.Parking = Make ("Parking");
		var views = bus.AddComponent<MaleCollision> ();
		views.RccMainCam = Make ("RccMainCam");
		views.MainCam = Make ("MainCam");
		views.MainCam1 = Make ("MainCam1");
		// Both scripts hold the same Drop object, so either one showing or hiding it is seen by
		// the other.
		views.Drop = signs.Drop;
		views.M = Passenger<PassengerScript> ("M", new Vector3 (-10, 0, 2));
		views.MD = Passenger<PassengerScript> ("MD", new Vector3 (10, 0, 4));
		views.M.Gender = views.MD.Gender = PassengerScript.gender.Male;
		Passenger<PoliceScript> ("Police", new Vector3 (0, 0, 12)).Gender = PoliceScript.gender.Male;
		// Four triggers tagged GloCube, named Cube0 to Cube3.
		bus.AddComponent<GlowCubeCar3> ().GloCube = Enumerable.Range (0, 4).Select (i => Trigger ("Cube" + i, "GloCube")).ToArray ();
		foreach (var tag in new[] { "pickm", "dropm", "pickf", "dropf" })
			Trigger (tag, tag);

		var marker = Make ("Marker").AddComponent<MarkerScript> ();
		marker.objectScript = new MarkerObjectScript { materialType = 0, surfaceOpacity = 1 };
		var surface = Make ("Surface", parent: marker.gameObject);
		surface.AddComponent<MeshRenderer> ();
		surface.AddComponent<SurfaceScript> ();
	}

	static GameObject Trigger (string name, string tag) {
		var trigger = Make (name, tag: tag);
		trigger.AddComponent<Collider> ();
		return trigger;
	}

	static T Passenger<T> (string name, Vector3 position) where T : MonoBehaviour, new() {
		var character = Make (name);
		character.transform.position = position;
		character.AddComponent<Animation> ();
		// The constraint only promises a MonoBehaviour. dynamic resolves busDoor, speedMoving and
		// disappearAfter at run time on whichever script type T is.
		dynamic script = character.AddComponent<T> ();
		script.busDoor = new Transform[2];
		script.speedMoving = 3;
		script.disappearAfter = 2;
		return script;
	}
}
