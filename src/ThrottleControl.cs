/*
 * Turns a throttle slider into gradual changes to the selected helicopter's EngineForce every
 * frame. It also hides the joystick when the saved control choice is 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThrottleControl : MonoBehaviour 
{
	private GameObject helicopter;
	public GameObject[] listHelicopter;
	public Slider slider;
	private int selectedHelicopter;
	public GameObject joystick;
	private int controlsSelected;

	void Start () 
	{
		controlsSelected = PlayerPrefs.GetInt ("ControlsSelected");
		selectedHelicopter = PlayerPrefs.GetInt ("selectedHelicopter");
		if (controlsSelected == 2) 
		{
			joystick.gameObject.SetActive (false);
		}
		helicopter = listHelicopter [selectedHelicopter];
	}

	void Update () 
	{
		if (helicopter) 
		{
			if (helicopter.GetComponent<HelicopterController> ()) 
			{
				// The changes are per frame and not scaled by time. At 0.775 or above the force
				// rises by 0.1, above 0.5 it rises by 0.008, from 0.4 to 0.5 it falls by 0.008,
				// and below 0.4 it falls by 0.3. For example, a slider value of 0.6 adds 0.008
				// each frame.
				if (slider.value >= 0.775f) 
				{
					helicopter.GetComponent<HelicopterController> ().EngineForce += 0.1f;
				} 
				else if (slider.value > 0.5f) 
				{
					helicopter.GetComponent<HelicopterController> ().EngineForce += 0.008f;
				} 
				else if (slider.value >= 0.4f && slider.value <= 0.5f) 
				{
					helicopter.GetComponent<HelicopterController> ().EngineForce -= 0.008f;
				}
				else if (slider.value < 0.4f) 
				{
					helicopter.GetComponent<HelicopterController> ().EngineForce -= 0.3f;
				} 
				else if (slider.value < 0.5) 
				{
					helicopter.GetComponent<HelicopterController> ().EngineForce -= 10f;
				}
			}
			else 
			{
				return;
			}
		} 
	}
}
