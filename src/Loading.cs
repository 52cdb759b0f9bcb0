/*
 * Waits until scene 2 is fully streamed, then sets the time scale back to normal and loads that
 * scene.
 */
using UnityEngine;

public class Loading : MonoBehaviour 
{
	void Update () 
	{
		if (Application.GetStreamProgressForLevel (2) == 1f)
		{
			Time.timeScale = 1;
			Application.LoadLevel (2);
		}
	}
}
