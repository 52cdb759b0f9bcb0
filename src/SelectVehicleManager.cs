/*
 * Runs the helicopter selection panel, showing one model at a time. count is the index of the
 * model on show. Next and previous hide the current model and show its neighbour. Update hides the
 * previous arrow at index 0 and the next arrow at index 2, which keeps count between 0 and 2.
 * NextButtonPressed saves count, hides the panel, and opens level selection after refreshing its
 * lock icons.
 */
using UnityEngine;

public class SelectVehicleManager : MonoBehaviour 
{
	public GameObject[] helicopters;
	[HideInInspector]
	public int count = 0;
	public GameObject previousArrow;
	public GameObject nextArrow;
	public GameObject SelectHelicopter;
	public GameObject SelectLevel;
	void Start () 
	{
		helicopters [0].gameObject.SetActive (true);
	}

	void Update () 
	{
		if (count == 0) 
		{
			previousArrow.gameObject.SetActive (false);
			nextArrow.gameObject.SetActive (true);
		}
		if (count == 1) 
		{
			previousArrow.gameObject.SetActive (true);
			nextArrow.gameObject.SetActive (true);
		}
		if (count == 2) 
		{
			previousArrow.gameObject.SetActive (true);
			nextArrow.gameObject.SetActive (false);
		}

	}

	public void nextPressed()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		helicopters [count].gameObject.SetActive (false);
		count++;
		helicopters [count].gameObject.SetActive (true);
	}

	public void prevPressed()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		helicopters [count].gameObject.SetActive (false);
		count--;
		helicopters [count].gameObject.SetActive (true);
	}

	public void NextButtonPressed()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// selectedHelicopter indexes the helicopter, camera and throttle arrays in the game scene,
		// so all of them must list the helicopters in the same order.
		PlayerPrefs.SetInt ("selectedHelicopter", count);
		PlayerPrefs.Save ();
		helicopters [count].gameObject.SetActive (false);
		SelectHelicopter.gameObject.SetActive (false);
		SelectLevel.gameObject.SetActive (true);
		GetComponent<MainMenuUIManager> ().CheckLevelStatus ();
	}

	public void SelectVehicleBackButtonPressed()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Application.LoadLevel (0);
	}
}
