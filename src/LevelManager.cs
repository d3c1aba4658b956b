/*
 * Sets up the race scene for the level stored in preferences. It activates that level's object,
 * points the race manager at waypoint, spawn, start and finish objects found by name, and sets
 * laps and racer count per level. It then enables the game manager after a short wait, so it
 * starts once these fields are filled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using RacingGameKit;
public class LevelManager : MonoBehaviour {
	public GameObject gameManager;
	public int selectedLevel=1;
	public List<GameObject> levels=new List<GameObject>();
	public List<GameObject> raceManagers=new List<GameObject>();
	RacingGameKit.Race_Manager raceManager;
	// Use this for initialization
	void Start () {

		Time.timeScale=1;
		AudioListener.pause=false;
		selectedLevel=Preferences.Instance.Level;

			  // Levels are one-based, so level 1 activates levels[0], and a level above the list
			  // count throws.
			  levels[selectedLevel-1].gameObject.SetActive(true);
		
		raceManager=GameObject.Find("_RaceManager").GetComponent<RacingGameKit.Race_Manager>();
		raceManager.WAY_POINTS=GameObject.Find("_WayPoints");
		raceManager.SPAWN_POINTS=GameObject.Find("_SpawnPoints");
		raceManager.START_POINT=GameObject.Find("_StartPoint");
		raceManager.FINISH_POINT=GameObject.Find("_FinishPoint");

		// Unity treats a missing object as false, so a scene without _FinishPoint finishes at the
		// start point.
		if(!raceManager.FINISH_POINT){
			raceManager.FINISH_POINT=raceManager.START_POINT;
				}

		 // Levels outside 1 to 5 keep whatever laps and racer count the race manager already
		 // holds.
		 switch(Preferences.Instance.Level) {
		case 1:		
			raceManager.RACE_LAPS=1;
			raceManager.NO_OF_PLAYER=2;
			break;
		case 2:
			raceManager.RACE_LAPS=3;
			raceManager.NO_OF_PLAYER=3;
			break;
		case 3:
			raceManager.RACE_LAPS=1;
			raceManager.NO_OF_PLAYER=2;
			break;
		case 4:
			raceManager.RACE_LAPS=2;
			raceManager.NO_OF_PLAYER=4;
			break;
		case 5:
			raceManager.RACE_LAPS=1;
			raceManager.NO_OF_PLAYER=3;
			break;


		}

		StartCoroutine(scriptDelay());
	}

	IEnumerator scriptDelay(){
		yield return new WaitForSeconds (0.2f);
		yield return new WaitForSeconds (0);
		gameManager.SetActive (true);

	}


	public void replay(){
		gameManager.SetActive(false);
		Application.LoadLevel("gamePlay");
	}


	
}
