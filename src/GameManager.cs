/*
 * Finds the car tagged "Player" two seconds after start and shares it through a static field that
 * the touch-control scripts read. Pause and resume switch the race UI, speedometer and panels, and
 * freeze or restore time and audio.
 */
using UnityEngine;
using RacingGameKit;

public class GameManager : MonoBehaviour {

	public static GameObject player;
	public GameObject GamePlay_Panel;
	public GameObject Pause_panel;
	


	// Use this for initialization
	
	void Start () {

		// Until LateStart runs, player stays unset, so every control button does nothing.
		Invoke ("LateStart", 2f);

		
		
	

	}
	void LateStart(){
		
		player = GameObject.FindWithTag ("Player");
	}

	// Update is called once per frame
	void Update () {
		
		if (player) {
			
			Debug.Log (player.name);
		}
		
	}

	public void pause(){
		GameObject.Find ("_RaceManager").GetComponent<Race_UI_Mobile>().enabled = false;
		GameObject.FindGameObjectWithTag ("Player").GetComponent<SpeedometerUI> ().enabled = false;
		GamePlay_Panel.SetActive (false);
		Pause_panel.SetActive (true);
		WCSdk.Instance.ShowSequence (2);
		// A time scale of zero stops time-scaled motion and physics until resume sets it back to
		// 1.
		Time.timeScale = 0f;
		AudioListener.pause = true;
	}

	public void resume(){
		GameObject.Find ("_RaceManager").GetComponent<Race_UI_Mobile>().enabled = true;
		GameObject.FindGameObjectWithTag ("Player").GetComponent<SpeedometerUI> ().enabled = true;
		Pause_panel.SetActive (false);
		GamePlay_Panel.SetActive (true);
		Time.timeScale = 1f;
		AudioListener.pause = false;	}

	public void mainMenu(){
		Application.LoadLevel("MainMenu");
	}
}
