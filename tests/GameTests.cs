/*
 * xUnit tests drive the game through Program's text commands and check which objects are active,
 * what script fields hold and what the stubs logged. Engine and PlayerPrefs are static, so each
 * test's constructor captures console output, resets RateUs and reboots, and the reboot discards
 * the previous scene's objects.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using RacingGameKit;
using RacingGameKit.RGKCar.CarControllers;
using Xunit;

public class GameTests {
	/// <summary>
	/// Collects every console line, including each stub's Debug.Log output, for the EndsWith and
	/// Contains checks.
	/// </summary>
	StringWriter log = new StringWriter ();

	public GameTests () {
		// Output is redirected before booting so the boot's own log lines are captured.
		Console.SetOut (log);
		Preferences.Instance.RateUs = 0;
		Program.Boot ();
	}

	static void Do (params string[] lines) { foreach (string line in lines) Program.Do (line); }
	/// <summary>
	/// The frame that follows the level press loads gamePlay, so Race ends inside the race scene.
	/// </summary>
	static void Race (int level) { Do ("Menu btn_Play", "LevelSelection SelectLevelPress " + level); }
	static T Find<T> (string name) where T : Component { return GameObject.Find (name).GetComponent<T> (); }
	/// <summary>
	/// Active objects in creation order, then "paused" if audio is paused, then the time scale,
	/// e.g. "_RaceManager Menu MainMenu 1".
	/// </summary>
	static string State () { return string.Join (" ", Engine.objects.Where (o => o.activeInHierarchy).Select (o => o.name)) + (AudioListener.pause ? " paused " : " ") + Time.timeScale; }

	[Fact]
	public void BootLoadsTheMainMenu () {
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuOpens () {
		Assert.Equal ("_RaceManager Menu MainMenu 1", State ());
		Assert.Equal (200, Find<Race_Manager> ("_RaceManager").RACE_LAPS);
		Assert.EndsWith ("1\nShowSequence 0\nShowBanner\nLogScreen MainMenu\n", log.ToString ());
	}

	[Fact]
	public void MenuDialogsAndTheRatePanelOnTheThirdVisit () {
		// Pairs of a button and the panel left showing after it; opening help or exit also pauses
		// audio.
		string[] steps = { "btn_help", "HelpScreen paused", "help_Back", "MainMenu", "btn_Exit", "ExitPanel paused", "btn_Exit_No", "MainMenu" };
		for (int i = 0; i < steps.Length; i += 2) {
			Do ("Menu " + steps[i]);
			Assert.Equal ("_RaceManager Menu " + steps[i + 1] + " 1", State ());
		}
		foreach (string answer in new string[] { "btn_rate_no", "btn_rate_yes" }) {
			// With RateUs at 2 the rebooted menu opens on the rate panel.
			Preferences.Instance.RateUs = 2;
			Program.Boot ();
			Assert.Equal ("_RaceManager Menu RateUsPanel 1", State ());
			Do ("Menu " + answer);
			Assert.Equal ("_RaceManager Menu MainMenu 1", State ());
			// Only the yes answer opens a store link.
			Assert.Equal (answer == "btn_rate_yes", log.ToString ().Contains ("OpenURL"));
		}
		Do ("Menu btn_Exit_Yes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void StoreLinks () {
		// Both btn_More_Fun and get_Free_Games open the more-fun link, so it appears twice.
		Do ("Menu btn_Rate_Us", "Menu btn_More_Fun", "Menu get_Free_Games");
		string more = "\nOpenURL " + WCSdk.Instance.MoreFunURL ();
		Assert.EndsWith ("OpenURL " + WCSdk.Instance.RateUsURL () + more + more + "\n", log.ToString ());
	}

	[Fact]
	public void PlayAndBack () {
		Do ("Menu btn_Play");
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Do ("LevelSelection btn_back");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionOpensUpToLevelUnlock () {
		Preferences.Instance.LevelUnlock = 3;
		Do ("Menu btn_Play");
		// With LevelUnlock 3 only the Image children of Level4 and Level5 are active, showing the
		// lock.
		Assert.Equal ("LevelSelection Level1 Level2 Level3 Level4 Image Level5 Image 1", State ());
		LevelSelection selection = Find<LevelSelection> ("LevelSelection");
		Assert.Equal ("True True True False False", string.Join (" ", selection.levels.Select (b => b.enabled)));
		// Find returns the first active Image, which belongs to Level4.
		Assert.Equal (selection.lockSprite, Find<UnityEngine.UI.Image> ("Image").sprite);
		Assert.EndsWith ("ShowSequence 1\nHideBanner\nLogScreen Level_Screen\n", log.ToString ());
	}

	[Fact]
	public void SelectLevel () {
		Do ("Menu btn_Play");
		LevelSelection selection = Find<LevelSelection> ("LevelSelection");
		// Called directly, so no frame runs and the load is only pending until the next Frame.
		selection.SelectLevelPress (2);
		Assert.True (selection.pleaseWait.activeSelf && AudioListener.pause && Preferences.Instance.Level == 2);
		Assert.EndsWith ("Indicator Large\nIndicator on\n", log.ToString ());
		Engine.Frame (0.1f);
		Assert.Equal ("gamePlay", Application.loadedLevelName);
	}

	[Theory]
	[InlineData (1, "1 2")]
	[InlineData (2, "3 3")]
	[InlineData (3, "1 2")]
	[InlineData (4, "2 4")]
	[InlineData (5, "1 3")]
	public void RaceSetUpByLevel (int level, string lapsAndRacers) {
		Race (level);
		Race_Manager race = Find<Race_Manager> ("_RaceManager");
		Assert.Equal ("_RaceManager LevelManager Level" + level + " _WayPoints _SpawnPoints _StartPoint" + (level == 3 ? "" : " _FinishPoint") + " Car CarAngle 1", State ());
		// Level 3 has no finish point, so FINISH_POINT is its start point.
		Assert.Equal (lapsAndRacers + " _WayPoints _SpawnPoints _StartPoint " + (level == 3 ? "_StartPoint" : "_FinishPoint"), string.Join (" ", race.RACE_LAPS, race.NO_OF_PLAYER, race.WAY_POINTS, race.SPAWN_POINTS, race.START_POINT, race.FINISH_POINT));
		Do ("wait 0.1");
		// GameManager is still inactive after the first 0.1 seconds and active after the second.
		Assert.DoesNotContain ("GameManager", State ());
		Do ("wait 0.1");
		GameObject game = GameObject.Find ("GameManager");
		Do ("GameManager pause", "LevelManager replay");
		// Replay reloads the scene: the old race manager is destroyed, and the new scene runs at
		// time scale 1 with audio unpaused.
		Assert.True (!game.activeSelf && !race.gameObject);
		Assert.EndsWith ("Car CarAngle 1", State ());
	}

	[Fact]
	public void PlayerLookupTwoSecondsAfterTheGameManagerStarts () {
		Race (1);
		// After 2.1 seconds the static player is still unset; it is set by 2.2.
		Do ("wait 2.1");
		Assert.False (GameManager.player);
		Do ("wait 0.1");
		Assert.Same (GameObject.Find ("Car"), GameManager.player);
	}

	[Fact]
	public void TouchControlsOnlyAfterThePlayerIsFound () {
		Race (1);
		// Reverse pressed at 1 second, before the player lookup, leaves the car's reverse at 0.
		Do ("wait 1", "Reverse OnPointerDown", "wait 2");
		RGKCar_C2_Human car = Find<RGKCar_C2_Human> ("Car");
		Assert.Equal (0, car.reverse);
		// Pairs of a button and the steer, throttle and reverse values while it is held; each
		// release returns all three to 0.
		string[] presses = { "LeftTurn", "-1 0 0", "RightTurn", "1 0 0", "Throttle", "0 1 0", "Reverse", "0 0 1" };
		for (int i = 0; i < presses.Length; i += 2) {
			Do (presses[i] + " OnPointerDown");
			Assert.Equal (presses[i + 1], string.Join (" ", car.steer, car.throttle, car.reverse));
			Do (presses[i] + " OnPointerUp");
			Assert.Equal ("0 0 0", string.Join (" ", car.steer, car.throttle, car.reverse));
		}
	}

	[Fact]
	public void PauseResumeAndQuitToMenu () {
		Race (1);
		Do ("wait 2.5", "GameManager pause");
		Behaviour speedometer = Find<SpeedometerUI> ("Car"), ui = Find<Race_UI_Mobile> ("_RaceManager");
		// Pause shows the pause panel instead of the gameplay panel, pauses audio, sets time scale
		// 0 and disables the UI and speedometer.
		Assert.Matches ("GameManager PausePanel LevelManager .* paused 0$", State ());
		Assert.False (ui.enabled || speedometer.enabled);
		Assert.Contains ("ShowSequence 2", log.ToString ());
		Do ("GameManager resume");
		Assert.Matches ("GameManager GamePlayPanel LeftTurn .* CarAngle 1$", State ());
		Assert.True (ui.enabled && speedometer.enabled);
		Do ("GameManager mainMenu");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void CarAngleTurnsByWhatTheRayUpHits () {
		Race (1);
		Transform car = GameObject.Find ("Car").transform;
		GameObject roof = new GameObject ("Roof");
		roof.AddComponent<Collider> ();
		for (int i = 0; i < 3; i++) {
			roof.tag = i == 0 ? "Ground" : "Wall";
			// The roof sits straight above the car at the origin, so the upward ray can reach it.
			roof.transform.position = new Vector3 (0, i == 2 ? 60 : 10, 0);
			Vector3 before = car.eulerAngles;
			Do ("wait 0.1");
			// Each frame turns x and z by 2 - i: ground at 10 gives 2, a wall at 10 gives 1 and a
			// wall at 60 gives 0.
			Assert.Equal (new Vector3 (2 - i, 0, 2 - i), car.eulerAngles - before);
		}
	}
}
