/*
 * Runs an end-of-level screen. On start it turns the music back on, shows the seconds saved under
 * timeSpentInGame rounded to a whole number, and requests a video ad and an interstitial. Each
 * button plays the click sound first, then loads scene 0, shows more apps, or reloads scene 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFailed : MonoBehaviour
{
	public Text timeSpentText;
	void Start () 
	{
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().resumeMusic ();
		timeSpentText.text = ""+Mathf.RoundToInt (PlayerPrefs.GetFloat ("timeSpentInGame"));
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showVideoAd ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
	}

	public void mainMenuClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Application.LoadLevel (0);
	}

	public void moreAppsClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showMoreApps ();
	}

	public void replayClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Application.LoadLevel (1);
	}
}
