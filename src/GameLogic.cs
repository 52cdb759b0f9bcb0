/*
 * Builds a play session from the choices saved in PlayerPrefs and keeps the helicopter's arrow
 * aimed at the current checkpoint. Start shows the saved helicopter and the child of
 * levelsContainer named Level_N for the saved level. It places the helicopter at that level's
 * SpawnPoint and enables its Arrow child. Update targets the first child of the level's
 * Checkpoints object every frame. When a checkpoint destroys itself, its next sibling moves to
 * index 0 and becomes the target, and GetNextCheckpoint activates the child at index 1 so it is
 * ready. WinGame and LoseGame wait three seconds before loading scene 3 or scene 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameLogic : MonoBehaviour 
{
	public GameObject[] helicopter;
	[HideInInspector]
	public int selectedHelicopter;
	public float[] helicopterYAngle;
	private GameObject arrow;

	public GameObject levelsContainer;
	private GameObject currentLevelGameObject;
	private int level;

	void Start () 
	{
		selectedHelicopter = PlayerPrefs.GetInt ("selectedHelicopter");
		helicopter [selectedHelicopter].gameObject.SetActive (true);
		level = PlayerPrefs.GetInt ("levelSelected");
		foreach (Transform child in levelsContainer.transform) 
		{
			if (child.name == ("Level_" + level)) 
			{
				child.gameObject.SetActive (true);
				currentLevelGameObject = child.gameObject;
			}
			
		}

		foreach(Transform child in currentLevelGameObject.transform)
		{
			if (child.name == "SpawnPoint") 
			{
				helicopter[selectedHelicopter].transform.localPosition = child.position;
				// Levels are numbered from 1, so the yaw table is read at level-1: level 1 uses
				// helicopterYAngle[0].
				helicopter [selectedHelicopter].transform.localEulerAngles = new Vector3 (0, helicopterYAngle[level-1], 0);
			}
		}

		foreach(Transform child in helicopter [selectedHelicopter].transform)
		{
			if (child.name == "Arrow") 
			{
				child.gameObject.SetActive (true);
				arrow = child.gameObject;
			}
		}
	}


	void Update () 
	{
		foreach (Transform child in currentLevelGameObject.transform) 
		{
			if (child.name == "Checkpoints") 
			{
				arrow.GetComponent<LookAtTargetController> ().Target = child.GetChild (0);
			}
		}
	}
		
	public void GetNextCheckpoint()
	{
		foreach (Transform child in currentLevelGameObject.transform) 
		{
			if (child.name == "Checkpoints") 
			{
				child.GetChild (1).gameObject.SetActive (true);
			}
		}
	}

	public IEnumerator WinGame()
	{
		yield return new WaitForSeconds (3f);
		Application.LoadLevel (3);
	}

	public IEnumerator LoseGame()
	{
		yield return new WaitForSeconds (3f);
		Application.LoadLevel (4);
	}

}
