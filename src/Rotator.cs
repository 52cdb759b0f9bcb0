/*
 * Turns its object 0.5 degrees about the Y axis each frame, so the spin speed follows the frame
 * rate.
 */
using UnityEngine;

public class Rotator : MonoBehaviour 
{
	void Start () 
	{
		
	}

	void Update () 
	{
		transform.Rotate (0f, 0.5f, 0f);
	}
}
