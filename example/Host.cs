/*
 * Drives the game from standard input: Main starts scene 0, then passes each line to Run until
 * input ends or Engine.quit is set. Run splits a line into a command and its argument and hands
 * off to a click, a key, a trigger entry or a timed wait. Each of these advances at least one
 * Engine.Frame, and then Run prints Status. Click and Enter deliver their messages before that
 * frame runs.
 */
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: loads scene 0 and does the engine's part on typed commands, one a line (click NAME,
/// key NAME, enter TAG, wait SECONDS), printing one status after each.
/// </summary>
public static class Host {

	static void Main () {
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Run (line);
	}

	public static void Start () {
		Engine.Start (Scenes.Build);
		Engine.Frame ();
		Console.WriteLine (Status ());
	}

	public static void Run (string line) {
		// The split makes at most two parts, so a name or tag may hold spaces: "enter Bus Stop"
		// gives command "enter" and argument "Bus Stop".
		var words = line.Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string command = words.FirstOrDefault (), argument = words.ElementAtOrDefault (1);
		// A wait runs 60 frames per second, rounded, with a floor of one frame: "wait 0.5" runs 30
		// frames and "wait 0" runs 1.
		if (command == "click" && argument != null)
			Click (argument);
		else if (command == "key" && Enum.TryParse (argument, out KeyCode key))
			Engine.Frame (key);
		else if (command == "enter" && argument != null)
			Enter (argument);
		else if (command == "wait" && double.TryParse (argument, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds) && seconds >= 0)
			for (int i = Math.Max (1, (int)Math.Round (seconds * 60)); i > 0; i--)
				Engine.Frame ();
		else {
			// An unknown or malformed command returns here, so no frame runs and no status is
			// printed.
			Console.WriteLine ("unknown command: " + line + " (click NAME, key NAME, enter TAG, wait SECONDS)");
			return;
		}
		Console.WriteLine (Status ());
	}

	static void Click (string name) {
		// A button is a public, parameterless instance method declared on the script's own type,
		// so inherited methods don't count.
		var scripts = Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.scripts)
			.Where (s => s.enabled && s.GetType ().GetMethod (name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes) != null).ToList ();
		if (scripts.Count == 0)
			Console.WriteLine ("no active script has a button " + name);
		foreach (var script in scripts)
			Engine.Send (script, name);
		// The frame runs even when no script matched.
		Engine.Frame ();
	}

	static void Enter (string tag) {
		var trigger = Engine.objects.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy && g.GetComponent<Collider> () != null);
		var bus = GameObject.FindGameObjectWithTag ("Player");
		if (trigger == null || bus == null)
			Console.WriteLine ("no active trigger tagged " + tag);
		else
			foreach (var script in bus.scripts.ToList ())
				Engine.Send (script, "OnTriggerEnter", trigger.GetComponent<Collider> ());
		Engine.Frame ();
	}

	/// <summary>
	/// The scene, the time scale, LevelSelected and the active objects: characters with their
	/// position and clip, renderers with their material's name and alpha.
	/// </summary>
	public static string Status () {
		var shown = Engine.objects.Where (g => g.activeInHierarchy).Select (g => {
			var clip = g.GetComponent<Animation> ();
			var material = g.GetComponent<MeshRenderer> ()?.sharedMaterial;
			return g.name + (clip != null ? $" {g.transform.position} {clip.clip ?? "-"}" : "")
				+ (material != null ? FormattableString.Invariant ($" [{material.name} a={material.color.a}]") : "");
		});
		// Invariant formatting keeps decimal points the same in every locale, so an alpha of 0.5
		// never prints as 0,5.
		return FormattableString.Invariant ($"scene {Application.loadedLevel}, timeScale {Time.timeScale}, LevelSelected {MainMenu.LevelSelected}: {string.Join (", ", shown)}");
	}
}
