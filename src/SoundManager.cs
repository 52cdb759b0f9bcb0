/*
 * Plays a shared click sound from a single persistent object, and a later copy destroys itself in
 * Awake. Each playSound call starts the clip from its beginning.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour 
{
	private static SoundManager instance = null;
	public AudioClip soundToPlay;

	void Awake ()
	{
		if (instance != null) 
		{
			Destroy (gameObject);
		} 
		else 
		{
			instance = this;
		}
	}

	void Start () 
	{
		DontDestroyOnLoad (gameObject);
	}

	void Update () 
	{
		
	}
		
	void OnDestroy ()                                                                      
	{
		if (instance == this) 
		{
			instance = null;
		}
	}

	public void playSound()
	{
		GetComponent<AudioSource> ().clip = soundToPlay;
		GetComponent<AudioSource> ().Play ();
	}
}
