/*
 * Runs the in-game HUD: a countdown from the time limit the menu saved for the selected level, the
 * hook release button, pausing, and a camera cycle for each helicopter. Start reads level{N}Time
 * for the saved levelSelected and shows it as mm:ss. Update counts the timer down and saves the
 * elapsed time for the end-of-level screen. It starts LoseGame on the GameLogic attached to this
 * same object once the timer drops below zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainGameUIManager : MonoBehaviour 
{
	public GameObject hook;
	public Text timeRemaining;
	private float timer;
	private float timeSpent;
	public GameObject releaseButton;
	public GameObject pauseContainer;
	private int helicopterSelected;
	public GameObject[] mainCamera;
	public GameObject[] topCamera;
	public GameObject[] hookCamera;                                                                 
	int activeCamera = 1;
	
	void Start () 
	{
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().pauseMusic ();
		// The saved limit is an int, so /60 and %60 are integer operations: a 125-second limit
		// gives 2 and 5, shown as "02:05".
		string minutes = Mathf.Abs(Mathf.Floor(PlayerPrefs.GetInt("level"+PlayerPrefs.GetInt("levelSelected")+"Time") / 60)).ToString ("00");
		string seconds = Mathf.Abs(Mathf.Floor(PlayerPrefs.GetInt("level"+PlayerPrefs.GetInt("levelSelected")+"Time") % 60)).ToString ("00");
		string timeToDisplay = minutes + ":" + seconds;
		timeRemaining.text = timeToDisplay;
		timer = PlayerPrefs.GetInt ("level"+PlayerPrefs.GetInt("levelSelected")+"Time");
		helicopterSelected = PlayerPrefs.GetInt("selectedHelicopter");
	}

	void Update () 
	{
		timer -= Time.deltaTime;
		timeSpent += Time.deltaTime;
		// The timer is a float here, so 61.3 seconds floors to 1 minute and 1 second and displays
		// as "01:01".
		string minutes = Mathf.Abs(Mathf.Floor(timer / 60)).ToString ("00");
		string seconds = Mathf.Abs(Mathf.Floor(timer % 60)).ToString ("00");
		string timeToDisplay = minutes + ":" + seconds;
		timeRemaining.text = timeToDisplay;
		// The time is saved every frame, so the value is current whenever the scene changes.
		PlayerPrefs.SetFloat ("timeSpentInGame", timeSpent);
		PlayerPrefs.Save ();

		if (timer < 0) 
		{
			StartCoroutine (gameObject.GetComponent<GameLogic> ().LoseGame ());
		}
	}
		
	public void ReleaseButtonPressed()
	{
		// Takes the first child of hook and removes the SphereCollider from its child named "hook
		// (1)", the name HookLogic's trigger reacts to. It then unparents that child and gives it
		// a Rigidbody of mass 10, so physics moves it again.
		GameObject hookObj = hook.transform.GetChild (0).gameObject;
		foreach(Transform child in hookObj.transform)
		{
			if (child.name == "hook (1)") 
			{
				Destroy (child.GetComponent<SphereCollider> ());
			}
		}
		hookObj.transform.parent = null;
		hookObj.AddComponent<Rigidbody> ();
		Rigidbody rb = hookObj.GetComponent<Rigidbody> ();
		rb.mass = 10;
	}

	public void PauseClicked()
	{
		pauseContainer.gameObject.SetActive (true);
		// A time scale of 0 also freezes the countdown, because Update steps it by Time.deltaTime.
		// ResumeClicked and Loading set the scale back to 1.
		Time.timeScale = 0;
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showVideoAd ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
	}

	public void ResumeClicked()
	{
		pauseContainer.gameObject.SetActive (false);
		Time.timeScale = 1;
	}

	public void ReplayClicked()
	{
		Application.LoadLevel (1);
	}

	public void MainMenuClicked()
	{
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().resumeMusic ();
		Application.LoadLevel (0);
	}

	/// <summary>
	/// Cycles main, then top, then hook camera, then back to main. activeCamera = 1 means the main
	/// camera is active. Each helicopter index has its own three cameras.
	/// </summary>
	public void CameraClicked()
	{
		// Each step turns off only the current camera and turns on the next, so the cycle stays
		// consistent only if the main camera alone starts active.
		if (activeCamera == 1) 
		{
			activeCamera = 2;
			mainCamera [helicopterSelected].gameObject.SetActive (false);
			topCamera [helicopterSelected].gameObject.SetActive (true);

		} 
		else if (activeCamera == 2)
		{
			activeCamera = 3;
			topCamera [helicopterSelected].gameObject.SetActive (false);
			hookCamera [helicopterSelected].gameObject.SetActive (true);
		} 
		else if (activeCamera == 3)
		{
			activeCamera = 1;
			hookCamera [helicopterSelected].gameObject.SetActive (false);
			mainCamera [helicopterSelected].gameObject.SetActive (true);
		}
	}
		
}
