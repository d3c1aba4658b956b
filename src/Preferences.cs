/*
 * Wraps three integer settings in PlayerPrefs behind one shared instance, so every script reads
 * the same values; Level and LevelUnlock read 1 until set, and RateUs reads 0.
 */
using UnityEngine;

public class Preferences {

	public static readonly Preferences Instance = new Preferences ();

	public int Level {
		get { return PlayerPrefs.GetInt ("Level", 1); }
		set { PlayerPrefs.SetInt ("Level", value); }
	}

	public int LevelUnlock {
		get { return PlayerPrefs.GetInt ("LevelUnlock", 1); }
		set { PlayerPrefs.SetInt ("LevelUnlock", value); }
	}

	public int RateUs {
		get { return PlayerPrefs.GetInt ("RateUs", 0); }
		set { PlayerPrefs.SetInt ("RateUs", value); }
	}
}
