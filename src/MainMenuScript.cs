/*
 * Runs the main menu. It counts menu visits in preferences and shows a rating panel every third
 * visit, and it shows the ad sequence and banner. Its buttons swap the help, rating and exit
 * panels with the menu, pausing audio while help or the exit prompt is open.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {

	public GameObject helpScreen;
	public GameObject MainMenu;
	public GameObject exit_Panel;
	public GameObject rate_Us_Panel;
	// Use this for initialization
	void Start () {
		AudioListener.pause=false;		
		Time.timeScale=1;


// Rate us 
		Preferences.Instance.RateUs++;
		Debug.Log (Preferences.Instance.RateUs);
		// RateUs rises by one per menu load, so visits 3, 6 and 9 replace the menu with the rating
		// prompt.
		if (Preferences.Instance.RateUs%3==0) {
			Debug.Log("in rateus");
			MainMenu.SetActive(false);
			rate_Us_Panel.SetActive(true);
				
			}

		// The race manager in this scene is found by name and its lap count is set to 200.
		GameObject.Find("_RaceManager").GetComponent<RacingGameKit.Race_Manager>().RACE_LAPS=200;

		WCSdk.Instance.ShowSequence(0);
		WCSdk.Instance.ShowBanner ();

		WCSdk.Instance.LogScreen("MainMenu");
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			
		}
	}
	
	public void btn_Play(){
		Application.LoadLevel("LevelSelection");
	}
	public void btn_help(){

		MainMenu.SetActive(false);
		helpScreen.SetActive(true);
		// Audio stays paused while help is open, and help_Back unpauses it.
		AudioListener.pause=true;
		

	}
	public void help_Back(){
		MainMenu.SetActive(true);
		helpScreen.SetActive (false);
		AudioListener.pause=false;		
	}

	public void btn_More_Fun(){
			
		
		Application.OpenURL (WCSdk.Instance.MoreFunURL());
			
		
	}
	public void btn_Rate_Us(){
		Application.OpenURL(WCSdk.Instance.RateUsURL());
	}
	/// <summary>
	/// Opens the rating page and returns to the menu, while btn_rate_no only returns.
	/// </summary>
	public void btn_rate_yes(){
		Application.OpenURL(WCSdk.Instance.RateUsURL());
		rate_Us_Panel.SetActive (false);
		MainMenu.SetActive (true);
	}

	public void btn_rate_no(){
		MainMenu.SetActive (true);
		rate_Us_Panel.SetActive (false);
	}
	public void btn_Exit(){
		// Audio stays paused during the exit prompt: btn_Exit_No restores it and the menu, and
		// btn_Exit_Yes quits.
		AudioListener.pause=true;
		exit_Panel.SetActive(true);
		MainMenu.SetActive(false);
		
		
		
		
	}
	
	public void btn_Exit_Yes(){
		
		Application.Quit ();
	}
	public void btn_Exit_No(){
		
		AudioListener.pause=false;	
		exit_Panel.SetActive(false);
		MainMenu.SetActive(true);
		
		
	}

	public void get_Free_Games () {
		Application.OpenURL (WCSdk.Instance.MoreFunURL ());
	}
}
