/*
 * A checkpoint trigger that reacts to the objects named "Cube" and "Helicopter2". A drop
 * checkpoint reacts when either of them enters, and a pickup checkpoint reacts when "Cube" leaves.
 * Each asks the GameLogic on the ScriptManager object to activate the next checkpoint and then
 * destroys itself. A final drop checkpoint starts the win coroutine instead.
 */
using UnityEngine;

public class CheckpointManager : MonoBehaviour 
{
	public bool isPickupCheckpoint;
	public bool isDropCheckpoint;
	public bool isFinalDropCheckpoint;
	private GameObject scriptManager;

	void Start () 
	{
		scriptManager = GameObject.Find ("ScriptManager"); 
	}

	void Update () 
	{
		
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Cube" || other.gameObject.name == "Helicopter2") 
		{
			// The drop flag is tested first, so a checkpoint marked both drop and final behaves as
			// a drop.
			if (isDropCheckpoint == true) 
			{
				scriptManager.GetComponent<GameLogic> ().GetNextCheckpoint ();
				Destroy (gameObject);
			} 
			else if (isFinalDropCheckpoint == true) 
			{
				StartCoroutine (scriptManager.GetComponent<GameLogic> ().WinGame ());
			}
		}
	}

	public void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name == "Cube" && isPickupCheckpoint == true) 
		{
			scriptManager.GetComponent<GameLogic> ().GetNextCheckpoint ();
			Destroy (gameObject);
		}

	}

}
