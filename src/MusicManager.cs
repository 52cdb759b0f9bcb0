/*
 * Keeps a single background-music player that survives scene loads and cycles through songs. The
 * first instance is stored in a static field. Update restarts playback whenever the AudioSource
 * stops. changeMusic steps to the next song and wraps to 0 after the last one.
 */
using UnityEngine;                                                                          

public class MusicManager : MonoBehaviour                                               
{
	public AudioClip[] songs;
	public int currentSong = 0;
	private static MusicManager instance = null;                                          

	void Awake ()                                                                           
	{
		if (instance != null) 
		{
			// Destroy(this) removes only this component, so the duplicate GameObject and its
			// AudioSource stay in the scene.
			Destroy (this);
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
		if (!GetComponent<AudioSource> ().isPlaying) 
		{
			// The modulo pulls currentSong back into range: with 3 songs, a value of 5 plays index
			// 2.
			currentSong = currentSong % songs.Length;
			GetComponent<AudioSource> ().clip = songs [currentSong];
			GetComponent<AudioSource> ().Play ();
		}
	}
		
	void OnDestroy ()                                                                      
	{
		if (instance == this) 
		{
			instance = null;
		}
	}

	public void pauseMusic()
	{
		gameObject.GetComponent<AudioSource> ().enabled = false;
	}

	public void resumeMusic()
	{
		gameObject.GetComponent<AudioSource> ().enabled = true;
	}

	public void changeMusic()
	{
		GetComponent<AudioSource> ().Stop ();
		if (currentSong < songs.Length - 1) 
		{
			currentSong++;
		} 
		else 
		{
			currentSong = 0;
		}
		GetComponent<AudioSource> ().clip = songs [currentSong];
		GetComponent<AudioSource> ().Play ();
	}
}
