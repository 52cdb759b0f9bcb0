/*
 * When a collider named "hook (1)" enters this trigger, its parent loses its Rigidbody, so physics
 * stops moving it. That parent is then attached under this object at local (0, -13.14, 0) with no
 * rotation, and the ScriptManager's release button is shown.
 */
using UnityEngine;

public class HookLogic : MonoBehaviour 
{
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
		if (other.gameObject.name == "hook (1)") 
		{
			Debug.Log ("trigger");
			GameObject hookTriggerObj = other.transform.parent.gameObject;
			Destroy (hookTriggerObj.GetComponent<Rigidbody> ());
			hookTriggerObj.transform.parent = transform;
			hookTriggerObj.transform.localPosition = new Vector3 (0f, -13.14f, 0f);
			hookTriggerObj.transform.localEulerAngles = new Vector3 (0, 0, 0);
			scriptManager.GetComponent<MainGameUIManager> ().releaseButton.SetActive (true);
		}
	}

}
