// Plays the engine's part for the game's scripts on the stand-in in stubs/: lays out the scenes
// (in place of Unity's scene files), runs frames of 0.1 s and turns typed commands into clicks,
// keys and contacts. Commands come from standard input, one a line; README.md lists them.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Lays out the first scene, then runs each line of standard input as a command until the input
	/// ends.
	/// </summary>
	public static void Main ()
	{
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null)
			Command (line);
	}

	public static void Start ()
	{
		// MainMenu is at 0, Level1 to Level15 at 1 to 15 and LevelSelection at 16, so a level's
		// build index equals its number, which LayoutLevel uses to pick shooting levels.
		Application.scenes = new string[17];
		Application.scenes [0] = "MainMenu";
		for (int i = 1; i <= 15; i++)
			Application.scenes [i] = "Level" + i;
		Application.scenes [16] = "LevelSelection";
		Application.layout = Layout;
		// This only records the scene; the Frame after it clears the objects, lays out MainMenu
		// and runs Awake and Start.
		Application.LoadLevel (0);
		Application.Frame (0.1f);
	}

	public static void Command (string line)
	{
		var a = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0)
			return;
		// Any exception, such as a missing argument or a name Find does not see, is printed and
		// the host moves on.
		try {
			Run (a);
		} catch (Exception e) {
			Console.WriteLine ("Can't " + line + ": " + e.Message);
		}
		// Runs even after a failed command; this frame is where Update sees a key set by the key
		// command and where a requested load is carried out.
		Application.Frame (0.1f);
	}

	static void Run (string[] a)
	{
		switch (a [0]) {
		case "load":
			Application.LoadLevel (a [1]);
			break;
		case "click":
			// Find sees only active objects, earliest made first, so of the two ModeBack buttons
			// it returns the one in the open panel.
			var button = GameObject.Find (a [1])?.GetComponent<Button> ();
			if (button == null || !button.enabled || !button.interactable)
				Console.WriteLine (a [1] + " can't be clicked");
			else
				button.onClick ();
			break;
		case "key":
			Input.pressed = Enum.Parse<KeyCode> (a [1]);
			break;
		case "wait":
			// Runs one frame fewer than seconds times ten, since Command adds one: wait 2 runs 19
			// here plus 1, which is 20 frames or 2 s.
			for (int i = 1; i < Math.Round (float.Parse (a [1], CultureInfo.InvariantCulture) * 10); i++)
				Application.Frame (0.1f);
			break;
		case "enter":
		case "stay":
		case "exit":
			// The argument is a tag; a disabled collider counts as no contact.
			var col = GameObject.FindGameObjectWithTag (a [1])?.GetComponent<Collider> ();
			if (col == null || !col.enabled)
				Console.WriteLine ("No contact with " + a [1]);
			else
				GameObject.Find ("Player").SendMessage ("OnTrigger" + char.ToUpper (a [0] [0]) + a [0].Substring (1), col);
			break;
		case "set":
			// Sets the public field on each component that has it. An absent value is the empty
			// string, which works for a string field but makes the conversion to a number or bool
			// throw.
			foreach (var c in GameObject.Find (a [1]).GetComponents<Component> ()) {
				var f = c.GetType ().GetField (a [2]);
				f?.SetValue (c, Convert.ChangeType (a.Length > 3 ? a [3] : "", f.FieldType, CultureInfo.InvariantCulture));
			}
			break;
		case "call":
			// Invokes the public method with no arguments on each script; a void method prints
			// nothing, and a bool prints True or False.
			foreach (var b in GameObject.Find (a [1]).GetComponents<MonoBehaviour> ()) {
				var m = b.GetType ().GetMethod (a [2]);
				var result = m?.Invoke (b, null);
				if (result != null)
					Console.WriteLine (a [2] + ": " + result);
			}
			break;
		case "show":
			foreach (var g in GameObject.all)
				if (g.activeInHierarchy)
					Console.WriteLine (Describe (g));
			break;
		default:
			Console.WriteLine ("Unknown command " + a [0]);
			break;
		}
	}

	static string Describe (GameObject g)
	{
		var s = g.name;
		for (var t = g.transform.parent; t != null; t = t.parent)
			s = t.gameObject.name + "/" + s;
		if (g.GetComponent<Text> () != null)
			s += " text=" + g.GetComponent<Text> ().text;
		if (g.GetComponent<Button> () != null)
			s += " interactable=" + g.GetComponent<Button> ().interactable;
		if (g.GetComponent<Image> () != null)
			s += " image=" + g.GetComponent<Image> ().enabled;
		if (g.GetComponent<Collider> () != null)
			s += " collider=" + g.GetComponent<Collider> ().enabled;
		if (g.GetComponent<AudioSource> () != null)
			s += " audio=" + g.GetComponent<AudioSource> ().enabled;
		if (g.GetComponent<Animator> () != null)
			s += " controller=" + g.GetComponent<Animator> ().runtimeAnimatorController.name;
		return s;
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		// The constructor adds the object to GameObject.all, so the order of Make calls is the
		// order Find searches.
		var g = new GameObject (name) { tag = tag };
		g.transform.SetParent (parent?.transform);
		g.SetActive (active);
		return g;
	}

	static Text Label (string name, GameObject parent = null, bool active = true)
	{
		return Make (name, parent, active).AddComponent<Text> ();
	}

	// A button wired to a script's method, as the Inspector wires onClick.
	static GameObject Btn (string name, GameObject parent, MonoBehaviour target, string method, bool interactable = true)
	{
		var b = Make (name, parent).AddComponent<Button> ();
		b.interactable = interactable;
		// The method must take no arguments and return void, or CreateDelegate throws while the
		// scene is laid out.
		b.onClick = (Action)Delegate.CreateDelegate (typeof(Action), target, method);
		return b.gameObject;
	}

	static void Layout (string scene)
	{
		if (scene == "MainMenu") {
			var ads = Make ("Admob", tag: "Admob").AddComponent<AdmobAds> ();
			ads.androidBanner = "android-banner";
			ads.iOSBanner = "ios-banner";
			ads.androidInterstitial = "android-interstitial";
			ads.iOSInterstitial = "ios-interstitial";
			Make ("LockInApps").AddComponent<LockInApps> ();
		} else if (scene == "LevelSelection") {
			var s = Make ("LevelSelection").AddComponent<LevelsSceneScript> ();
			Btn ("Mafia", null, s, "OpenMafialevels");
			Btn ("Shooting", null, s, "OpenShootinglevels");
			Btn ("Back", null, s, "Back");
			s.mafiaMode = Make ("MafiaMode", active: false);
			s.ShotingMode = Make ("ShootingMode", active: false);
			s.levels = new GameObject[10];
			s.ShootingLevels = new GameObject[5];
			// Levels 1 to 10 go under MafiaMode into levels, each with a Lock image; levels 11 to
			// 15 go under ShootingMode, e.g. Level12 into ShootingLevels[1]. All start not
			// interactable.
			for (int i = 1; i <= 15; i++) {
				var b = Btn ("Level" + i, i <= 10 ? s.mafiaMode : s.ShotingMode, s, "Level" + i, false);
				if (i <= 10) {
					s.levels [i - 1] = b;
					Make ("Lock", b).AddComponent<Image> ();
				} else
					s.ShootingLevels [i - 11] = b;
			}
			Btn ("ModeBack", s.mafiaMode, s, "backtoModeSelection");
			Btn ("ModeBack", s.ShotingMode, s, "backtoModeSelection");
			s.Loading = Make ("Loading", active: false);
		} else
			LayoutLevel ();
	}

	static void LayoutLevel ()
	{
		var gm = Make ("GameManager").AddComponent<GameManager> ();
		// Frame sets loadedLevel before the layout runs, so this reads the new level: Level11 to
		// Level15 get true.
		gm.ShootingLevels = Application.loadedLevel >= 11;
		gm.TimeString = Label ("Time");
		gm.HeadShotText = Label ("HeadShots", active: false);
		Label ("Count", gm.HeadShotText.gameObject);
		gm.BodyShotText = Label ("BodyShots", active: false);
		Label ("Count", gm.BodyShotText.gameObject);
		Btn ("Pause", null, gm, "PauseBtn");
		gm.GameOver = Make ("GameOver", active: false);
		gm.GameComplete = Make ("GameComplete", active: false);
		foreach (var panel in new[] { gm.GameOver, gm.GameComplete }) {
			Btn ("Replay", panel, gm, "ReplayBtn");
			Btn ("Menu", panel, gm, "MainMenuBtn");
		}
		gm.PausePanel = Make ("PausePanel", active: false);
		Btn ("Resume", gm.PausePanel, gm, "ResumeBtn");
		Btn ("Exit", gm.PausePanel, gm, "ExitBtn");
		Make ("GamePlay").AddComponent<AudioSource> ();

		var player = Make ("Player");
		player.AddComponent<Animator> ().runtimeAnimatorController = new RuntimeAnimatorController { name = "Default" };
		var p = player.AddComponent<Player> ();
		p.SwimmingController = new RuntimeAnimatorController { name = "Swimming" };
		p.ladderButton = Make ("LadderButton", active: false);

		var enemies = Make ("Enemies").AddComponent<EnimyMangr> ();
		for (int i = 1; i <= 2; i++) {
			var soldier = Make ("Soldier" + i, Make ("Enemy" + i, enemies.gameObject));
			soldier.AddComponent<vCharacterStandalone> ();
			soldier.AddComponent<EnemyDestroy> ();
		}
		// Tagged so that enter Finish finds it; its collider's enabled flag decides whether the
		// contact goes through.
		enemies.finish = Make ("Finish", tag: "Finish");
		enemies.finish.AddComponent<BoxCollider> ();
		enemies.particls = Make ("Particles", active: false);
		// Each zone is named after its tag plus Zone but is found by its tag: enter GameOver
		// reaches GameOverZone.
		foreach (var tag in new[] { "GameOver", "LadderTrigger", "Swim", "NoWater" })
			Make (tag + "Zone", tag: tag).AddComponent<BoxCollider> ();
	}
}
