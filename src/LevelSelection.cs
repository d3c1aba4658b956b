/*
 * Drives the level selection screen. Buttons up to the unlocked count are enabled with their lock
 * image hidden, and the rest are disabled and shown with a lock sprite. Choosing a level stores it
 * in preferences, shows a waiting indicator and loads the gameplay scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {
	public GameObject pleaseWait;
	public Button[] levels;
	public Sprite lockSprite;
	
	
	
	
	// Use this for initialization
	void Start () {


		Time.timeScale=1;			
		pleaseWait.SetActive(false);


		for (int i=0; i<levels.Length; i++) {
			// LevelUnlock counts unlocked levels, so with LevelUnlock 3, indices 0 to 2 are
			// playable and 3 onward are locked.
			if(i<=Preferences.Instance.LevelUnlock-1){
				
				levels[i].enabled=true;

				levels[i].transform.FindChild("Image").gameObject.SetActive(false);

				
				
			}else{
			
				levels[i].enabled=false;
				
				
				levels[i].transform.FindChild("Image").GetComponent<Image>().sprite=lockSprite;
				
				
				
			}
			
			
			
			
		}


		WCSdk.Instance.ShowSequence(1);
		WCSdk.Instance.HideBanner();


		WCSdk.Instance.LogScreen("Level_Screen");
	}
	
	public void btn_back(){
		
		Application.LoadLevel("MainMenu");
	}

	public void SelectLevelPress(int levelNum){
		
		startDialog();

		pleaseWait.SetActive(true);

		Preferences.Instance.Level=levelNum;
		Application.LoadLevel("gamePlay");
		// LevelManager.Start clears this pause when the gameplay scene starts.
		AudioListener.pause=true;
	}

	public static void startDialog() {

		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
}
