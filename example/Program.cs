// Example host: does the engine's part, building each scene in code and pressing what a player types.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using RacingGameKit;
using RacingGameKit.RGKCar.CarControllers;

public class Program {

	/// <summary>
	/// Boots into the main menu, then runs one command per console line until input ends or
	/// Application.Quit sets Engine.quit.
	/// </summary>
	public static void Main () {
		Boot ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) Do (line);
	}

	// Scene 0's ReloadDemo loads the main menu in the next frame.
	public static void Boot () {
		// The array order is the build index, so Application.LoadLevel(0) picks Boot.
		Engine.levels = new string[] { "Boot", "MainMenu", "LevelSelection", "gamePlay" };
		// Engine.Frame calls Build with the scene's name whenever a load is pending, after it has
		// destroyed the old scene's objects.
		Engine.build = Build;
		Application.LoadLevel (0);
		// LoadLevel only records the pending name; this first frame builds Boot and starts its
		// script, and the second builds and starts the main menu.
		Engine.Frame (0.1f);
		Engine.Frame (0.1f);
	}

	/// <summary>
	/// A line is show, wait with a number of seconds, or an object name followed by a public method
	/// name and an optional int; every line ends with one 0.1 second frame.
	/// </summary>
	public static void Do (string line) {
		// The added space gives every line at least two words, so a lone object name such as
		// "Menu" finds no method and prints "Nothing matches" instead of failing on w[1].
		string[] w = (line + " ").Split (' ');
		if (w[0] == "show") {
			Show ();
		} else if (w[0] == "wait") {
			// The last of these frames is the one that follows every command.
			for (int i = (int) Math.Round (float.Parse (w[1]) * 10); i > 1; i--) Engine.Frame (0.1f);
		} else {
			// Find sees only objects active in the hierarchy, so a command cannot reach a hidden
			// panel or anything under it.
			GameObject o = GameObject.Find (w[0]);
			// The first script on the object with a public method of that name is used; GetMethod
			// throws if that name is overloaded.
			MonoBehaviour s = o ? o.components.OfType<MonoBehaviour> ().FirstOrDefault (b => b.GetType ().GetMethod (w[1]) != null) : null;
			// Int parameters are filled from the third word and any other parameter gets null, so
			// OnPointerDown runs with no event data.
			MethodInfo m = s ? s.GetType ().GetMethod (w[1]) : null;
			if (m == null) Console.WriteLine ("Nothing matches " + line);
			else m.Invoke (s, m.GetParameters ().Select (p => p.ParameterType == typeof (int) ? (object) int.Parse (w[2]) : null).ToArray ());
		}
		// For "wait 2.1" the loop above ran 20 frames, so this one makes 21, which is 2.1 seconds
		// at time scale 1; "wait 0.1" adds no extra frames.
		Engine.Frame (0.1f);
	}

	/// <summary>
	/// Prints the scene, time scale and audio pause, then each active object with its behaviours,
	/// marking disabled ones.
	/// </summary>
	static void Show () {
		Console.WriteLine ("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale + ", audio paused " + AudioListener.pause);
		foreach (GameObject o in Engine.objects.Where (o => o.activeInHierarchy)) {
			Console.Write ("  " + o.name);
			foreach (Behaviour b in o.components.OfType<Behaviour> ()) {
				Console.Write (" [" + b.GetType ().Name + (b.enabled ? "" : " disabled"));
				// Only fields declared by the script's own type are listed, leaving out inherited
				// ones such as enabled.
				foreach (FieldInfo f in b.GetType ().GetFields ().Where (f => f.DeclaringType == b.GetType ())) Console.Write (" " + f.Name + "=" + f.GetValue (b));
				Console.Write ("]");
			}
			Console.WriteLine ();
		}
	}

	/// <summary>
	/// An inactive object also hides every object made under it from Find, Show and the frame step.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject o = new GameObject (name);
		if (parent) o.transform.parent = parent.transform;
		o.SetActive (active);
		return o;
	}

	/// <summary>
	/// Any scene name other than the first three builds the race scene.
	/// </summary>
	static void Build (string scene) {
		if (scene == "Boot") {
			Make ("ReloadDemo").AddComponent<ReloadDemo> ();
		} else if (scene == "MainMenu") {
			Make ("_RaceManager").AddComponent<Race_Manager> ();
			MainMenuScript menu = Make ("Menu").AddComponent<MainMenuScript> ();
			menu.MainMenu = Make ("MainMenu");
			// The dialogs start inactive, so only the main menu shows after loading.
			menu.helpScreen = Make ("HelpScreen", null, false);
			menu.exit_Panel = Make ("ExitPanel", null, false);
			menu.rate_Us_Panel = Make ("RateUsPanel", null, false);
		} else if (scene == "LevelSelection") {
			LevelSelection selection = Make ("LevelSelection").AddComponent<LevelSelection> ();
			selection.pleaseWait = Make ("PleaseWait");
			selection.lockSprite = new Sprite { name = "Lock" };
			selection.levels = new Button[5];
			for (int i = 0; i < 5; i++) {
				// Each level button gets an Image child, where a locked level shows the lock
				// sprite.
				selection.levels[i] = Make ("Level" + (i + 1)).AddComponent<Button> ();
				Make ("Image", selection.levels[i].gameObject).AddComponent<Image> ();
			}
		} else {
			GameObject raceManager = Make ("_RaceManager");
			raceManager.AddComponent<Race_Manager> ();
			raceManager.AddComponent<Race_UI_Mobile> ();
			// GameManager starts inactive, so Find and the frame step skip it until something
			// activates it.
			GameManager game = Make ("GameManager", null, false).AddComponent<GameManager> ();
			game.GamePlay_Panel = Make ("GamePlayPanel", game.gameObject);
			game.Pause_panel = Make ("PausePanel", game.gameObject, false);
			GameObject panel = game.GamePlay_Panel;
			Make ("LeftTurn", panel).AddComponent<LeftTurn> ();
			Make ("RightTurn", panel).AddComponent<RightTurn> ();
			Make ("Throttle", panel).AddComponent<Throttle> ();
			Make ("Reverse", panel).AddComponent<Reverse> ();
			LevelManager manager = Make ("LevelManager").AddComponent<LevelManager> ();
			manager.gameManager = game.gameObject;
			for (int i = 1; i <= 5; i++) {
				// Tracks start inactive and are added to manager.levels in order, Level1 at index
				// 0.
				GameObject track = Make ("Level" + i, manager.gameObject, false);
				manager.levels.Add (track);
				// Track 3 has no finish point.
				foreach (string point in new string[] { "_WayPoints", "_SpawnPoints", "_StartPoint", "_FinishPoint" }.Take (i == 3 ? 3 : 4)) Make (point, track);
			}
			GameObject car = Make ("Car");
			// The Player tag lets FindWithTag return this car.
			car.tag = "Player";
			car.AddComponent<RGKCar_C2_Human> ();
			car.AddComponent<SpeedometerUI> ();
			Make ("CarAngle", car).AddComponent<CarAngle> ();
		}
	}
}
