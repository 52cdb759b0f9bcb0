using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;

/// <summary>
/// Shows the ads of Chartboost, Leadbolt and Unity Ads. It survives scene loads and keeps one active
/// instance, like SoundManager.
/// </summary>
public class AdsInappManager : MonoBehaviour 
{
	private static AdsInappManager instance = null;
	public string rateUsURL;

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

	void OnDestroy ()
	{
		if (instance == this) 
		{
			instance = null;
		}
	}

	public bool _isChartboostHasRewardedVideo()
	{
		return Chartboost.hasRewardedVideo ();
	}

	public bool isLeadboltVideoAvailable()
	{
		return Leadbolt.isVideoReady ();
	}

	public bool isUnityAdsVideoAvailable()
	{
		return Advertisement.IsReady ();
	}

	/// <summary>
	/// Shows the video of the first network that has one ready.
	/// </summary>
	public void showVideoAd()
	{
		if (_isChartboostHasRewardedVideo ()) 
		{
			Chartboost.showRewardedVideo ();
		} 
		else if (isLeadboltVideoAvailable ()) 
		{
			Leadbolt.showVideo ();
		} 
		else if (isUnityAdsVideoAvailable ()) 
		{
			Advertisement.Show ();
		}
	}

	public void showInterstitialAd()
	{
		Chartboost.showInterstitial ();
	}

	public void showMoreApps()
	{
		Chartboost.showMoreApps ();
	}

	public void showRateUs()
	{
		Application.OpenURL (rateUsURL);
	}
}
