/*
 * Drives the menu flow from the main panel through helicopter, level and control selection, saving
 * each choice to PlayerPrefs for the game scene. Start publishes the time limit of each level.
 * SelectVehicleManager, on this same object, runs the helicopter panel and calls CheckLevelStatus
 * before the level panel opens. Lock state is read from level{N}Locked, where 0 means unlocked and
 * 1 means locked. Button handlers find the SoundManager, AdsInAppManager and PopupManager objects
 * by name on each call.
 */
using UnityEngine;
public class MainMenuUIManager : MonoBehaviour 
{
	public GameObject mainMenu;
	public GameObject SelectHelicopter;
	public GameObject LevelSelect;
	public GameObject controlSelect;
	public GameObject[] lockImage;
	public GameObject[] levelNumber;
	public int[] levelTime;

	void Start () 
	{
		mainMenu.gameObject.SetActive (true);
		// Each level's time limit in seconds. Index k is level k+1, read by the game scene's countdown.
		for (int k = 0; k < levelTime.Length; k++) 
		{
			PlayerPrefs.SetInt ("level" + (k+1) + "Time", levelTime[k]);
		}
		PlayerPrefs.Save ();
	}

	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			// Escape offers the quit popup only while the main panel is active; on other panels it
			// does nothing.
			if (mainMenu.activeInHierarchy == true) 
			{
				GameObject.Find ("PopupManager").GetComponent<PopUpManager>().displayApplicationQuitPopup ();
			}
		}
	}

	public void playPressed()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		mainMenu.gameObject.SetActive (false);
		SelectHelicopter.gameObject.SetActive (true);
		// Enabling SelectVehicleManager lets its Update begin switching the helicopter panel's
		// arrow buttons.
		gameObject.GetComponent<SelectVehicleManager> ().enabled = true;                         
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
	}

	public void AppOfTheDayPressed()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// A video ad is shown if any of the three video checks reports one ready. Otherwise an
		// interstitial is requested and a popup says that nothing is available.
		if (GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ()._isChartboostHasRewardedVideo () == true || GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().isLeadboltVideoAvailable () == true || GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().isUnityAdsVideoAvailable () == true) {
			GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showVideoAd ();
		} 
		else 
		{
			GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
			GameObject.Find ("PopupManager").GetComponent<PopUpManager> ().DisplayPopUp ();
		GameObject.Find ("PopupManager").GetComponent<PopUpManager> ().popUpHeadingText.text = "Sorry";
		GameObject.Find ("PopupManager").GetComponent<PopUpManager> ().popUpMessageText.text = "No Game Available. Please try again later!";
		}
	}

	public void moreAppsClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showMoreApps ();	
	}

	public void rateUsClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showRateUs ();
	}

	public void storeClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Application.LoadLevel (5);
	}

	public void LevelSelectBackButtonPressed()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		LevelSelect.gameObject.SetActive (false);
		SelectHelicopter.gameObject.SetActive(true);
		// The saved helicopter is shown again because NextButtonPressed hid it when leaving the
		// helicopter panel.
		GetComponent<SelectVehicleManager>().helicopters [PlayerPrefs.GetInt ("selectedHelicopter")].gameObject.SetActive (true);
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
	}

	public void LevelSelected(int num)
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// A level with no saved lock value reads as 0 and counts as unlocked. Any value other than
		// 0 or 1 matches neither branch, so the press only plays the sound.
		if (PlayerPrefs.GetInt ("level" + num + "Locked") == 0) 
		{
			// GameLogic and the HUD read levelSelected to choose the level object, the spawn yaw
			// and the time limit.
			PlayerPrefs.SetInt ("levelSelected", num);
			PlayerPrefs.Save ();
			LevelSelect.gameObject.SetActive (false);
			controlSelect.gameObject.SetActive (true);
			GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
		} 
		else if (PlayerPrefs.GetInt ("level" + num + "Locked") == 1) 
		{
			GameObject.Find ("PopupManager").GetComponent<PopUpManager> ().DisplayPopUp ();
			GameObject.Find ("PopupManager").GetComponent<PopUpManager> ().popUpHeadingText.text = "Sorry";
			GameObject.Find ("PopupManager").GetComponent<PopUpManager> ().popUpMessageText.text = "Unlock this level by playing the previous levels first";
		}
	}

	public void CheckLevelStatus()
	{
		// The loop always covers 15 levels, so lockImage and levelNumber need at least 15 entries;
		// index k stands for level k+1.
		for (int k = 0; k < 15; k++) 
		{
			if (PlayerPrefs.GetInt ("level"+(k+1)+"Locked") == 0) 
			{
				lockImage[k].gameObject.SetActive (false);
				levelNumber[k].gameObject.SetActive (true);
			} 
			else if (PlayerPrefs.GetInt ("level"+(k+1)+"Locked") == 1) 
			{
				lockImage[k].gameObject.SetActive (true);
				levelNumber[k].gameObject.SetActive (false);
			}
		}
	}

	public void controlSelected(int num)
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// ThrottleControl reads this value; a value of 2 hides the joystick.
		PlayerPrefs.SetInt ("ControlsSelected", num);
		PlayerPrefs.Save ();
		Application.LoadLevel (1);
	}

	public void ControlSelectBackButtonPressed()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		controlSelect.gameObject.SetActive (false);
		LevelSelect.gameObject.SetActive (true);
	}
}
