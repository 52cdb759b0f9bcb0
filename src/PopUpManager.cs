/*
 * Owns one persistent popup canvas used both for plain messages and for the quit confirmation. A
 * later copy destroys its own GameObject in Awake. The surviving copy is kept across scenes along
 * with its canvas and text objects. To show a message, callers call DisplayPopUp and then set the
 * heading and message texts. displayApplicationQuitPopup fills in its own texts and swaps the OK
 * button for Yes and No.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpManager : MonoBehaviour 
{
	private static PopUpManager instance = null;
	public Image okButton;                         
	public GameObject popUpCanvas;
	public Text popUpHeadingText;
	public Text popUpMessageText;
	public Image appQuitYesButton;
	public Image appQuitNoButton;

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
		DontDestroyOnLoad (popUpCanvas);
		DontDestroyOnLoad (popUpHeadingText);
		DontDestroyOnLoad (popUpMessageText);
	}
		
	void OnDestroy ()                                                                      
	{
		if (instance == this) 
		{
			instance = null;
		}
	}

	public void DisplayPopUp()
	{
		appQuitNoButton.gameObject.SetActive (false);
		appQuitYesButton.gameObject.SetActive (false);
		okButton.gameObject.SetActive (true);
		popUpCanvas.gameObject.SetActive(true);
	}

	public void OKPressed()
	{
		popUpCanvas.gameObject.SetActive(false);
	}

	public void displayApplicationQuitPopup()
	{
		appQuitNoButton.gameObject.SetActive (true);
		appQuitYesButton.gameObject.SetActive (true);
		okButton.gameObject.SetActive (false);
		popUpHeadingText.text = "Alert";
		popUpMessageText.text = "Are you sure you want to quit this game?";
		popUpCanvas.gameObject.SetActive(true);
	}

	public void quitGame()
	{
		Application.Quit ();
	}
}
