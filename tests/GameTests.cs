/*
 * Drives the example host through whole play-throughs and checks the printed screens, console
 * lines, prefs and object state. Each test sends commands through Play, which captures only that
 * call's output. ToGame walks the menus into level 3 of the game scene.
 */
using System;
using System.IO;
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// Plays the jobs through the example's scenes and commands. The engine stand-in is static, so
/// the tests run one at a time and each starts a new run.
/// </summary>
public class GameTests
{
	string started;

	public GameTests ()
	{
		// Reset also destroys objects kept by DontDestroyOnLoad and restores the prefs, time scale
		// and quit flag, so managers or unlocked levels from an earlier test cannot leak in.
		Engine.Reset ();
		started = Play (Program.Start);
	}

	static string Play (Action action)
	{
		StringWriter output = new StringWriter ();
		// Console stays redirected after the call, and the next Play replaces the writer, so each
		// result holds just its own commands, Debug.Log lines included.
		Console.SetOut (output);
		action ();
		return output.ToString ();
	}

	static string Play (params string[] commands)
	{
		// Commands run without Main's catch, so a script's exception fails the test instead of
		// printing.
		return Play (() => Array.ForEach (commands, Program.Run));
	}

	/// <summary>
	/// helicopter counts nextPressed presses from the first model. The level is always 3, and the
	/// result is the output of the last three commands, ending with the game screen.
	/// </summary>
	static string ToGame (int helicopter = 0, int controls = 1)
	{
		Play ("playPressed");
		for (int k = 0; k < helicopter; k++)
		{
			Play ("nextPressed");
		}
		return Play ("NextButtonPressed", "LevelSelected 3", "controlSelected " + controls);
	}

	static bool Active (string name)
	{
		return GameObject.Find (name);
	}

	[Fact]
	public void MenuPlaysMusicAndKeepsOneOfEachManager ()
	{
		Assert.Contains ("MusicManager plays Song1", started);
		Assert.Matches ("Song2(.|\n)*Song3(.|\n)*Song1", Play ("changeMusic", "changeMusic", "changeMusic"));
		// Going back reloads scene 0, which builds a fresh copy of each manager; the counts below
		// show the copies are gone and one of each is kept.
		Assert.Contains ("loads scene 0", Play ("playPressed", "SelectVehicleBackButtonPressed"));
		Assert.Equal (1, Engine.objects.Count (o => o.GetComponent<MusicManager> ()));
		Assert.Equal (1, Engine.objects.Count (o => o.GetComponent<SoundManager> ()));
		Assert.Equal (1, Engine.objects.Count (o => o.GetComponent<PopUpManager> ()));
		Assert.Equal (1, Engine.objects.Count (o => o.GetComponent<AdsInappManager> ()));
		foreach (string manager in new[] { "SoundManager", "PopupManager", "AdsInAppManager" })
		{
			Assert.Equal (1, Engine.objects.Count (o => o.name == manager));
		}
		Assert.DoesNotContain ("Song1", Play ("changeMusic"));
	}

	[Fact]
	public void HelicopterSelectPagesWithArrowsHiddenAtTheEnds ()
	{
		string play = Play ("playPressed");
		Assert.Contains ("interstitial", play);
		Assert.EndsWith ("| SelectHelicopter [ NextArrow Helicopter1 ]\n", play);
		Assert.EndsWith ("[ PreviousArrow NextArrow Helicopter2 ]\n", Play ("nextPressed"));
		Assert.EndsWith ("[ PreviousArrow Helicopter3 ]\n", Play ("nextPressed"));
		Assert.EndsWith ("[ PreviousArrow NextArrow Helicopter2 ]\n", Play ("prevPressed"));
		Assert.EndsWith ("| MainMenu\n", Play ("SelectVehicleBackButtonPressed"));
	}

	[Fact]
	public void ChosenHelicopterIsSavedAndLevelSelectShowsTheLocks ()
	{
		Play ("playPressed", "nextPressed");
		// Set before the level page opens, so the page can read it when shown. Prefs last through
		// the whole test, until the next Reset.
		PlayerPrefs.SetInt ("level2Locked", 1);
		Assert.Contains ("| LevelSelect [ Level1 Lock2 Level3 Level4", Play ("NextButtonPressed"));
		Assert.Equal (1, PlayerPrefs.GetInt ("selectedHelicopter"));
		Assert.EndsWith ("[ PreviousArrow NextArrow Helicopter2 ]\n", Play ("LevelSelectBackButtonPressed"));
	}

	[Fact]
	public void LockedLevelShowsSorryAndUnlockedLevelOpensControlSelect ()
	{
		Play ("playPressed", "NextButtonPressed");
		PlayerPrefs.SetInt ("level4Locked", 1);
		// The trailing bar marks the scene's canvas, which prints after the popup because
		// PopupCanvas was made first.
		Assert.Contains ("Heading \"Sorry\" Message \"Unlock this level by playing the previous levels first\" OK |", Play ("LevelSelected 4"));
		Assert.Equal (0, PlayerPrefs.GetInt ("levelSelected"));
		Assert.DoesNotContain ("Sorry", Play ("OKPressed"));
		Assert.EndsWith ("| ControlSelect\n", Play ("LevelSelected 3"));
		Assert.Equal (3, PlayerPrefs.GetInt ("levelSelected"));
	}

	[Fact]
	public void ControlSelectSavesTheSchemeAndLoadsTheGameThroughLoading ()
	{
		Play ("playPressed", "NextButtonPressed", "LevelSelected 3");
		Assert.Contains ("| LevelSelect [", Play ("ControlSelectBackButtonPressed"));
		Play ("LevelSelected 3");
		Time.timeScale = 0;
		// Both loads happen within one command because Program.Frame keeps stepping while a load
		// is pending.
		Assert.Matches ("loads scene 1\nloads scene 2\n", Play ("controlSelected 2"));
		Assert.Equal (2, PlayerPrefs.GetInt ("ControlsSelected"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void AppOfTheDayMoreAppsRateUsAndStore ()
	{
		// These flags are static and outlive the test, so each is cleared right after use;
		// Leadbolt stays not ready, so the second press falls through to Unity Ads.
		Chartboost.videoReady = true;
		string chartboost = Play ("AppOfTheDayPressed");
		Chartboost.videoReady = false;
		Advertisement.videoReady = true;
		string unityAds = Play ("AppOfTheDayPressed");
		Advertisement.videoReady = false;
		Assert.Contains ("Chartboost shows a rewarded video", chartboost);
		Assert.Contains ("Unity Ads shows a video", unityAds);
		Assert.DoesNotContain ("No Game", chartboost + unityAds);
		string none = Play ("AppOfTheDayPressed");
		Assert.Contains ("Chartboost shows an interstitial", none);
		Assert.Contains ("Heading \"Sorry\" Message \"No Game Available. Please try again later!\" OK", none);
		Assert.Contains ("Chartboost shows more apps", Play ("OKPressed", "moreAppsClicked"));
		Assert.Contains ("open market://details?id=com.example.helicopter", Play ("rateUsClicked"));
		// Scene 5 is built empty and no kept object has an active canvas, so the line ends at the
		// title.
		Assert.EndsWith ("scene 5 (store)\n", Play ("storeClicked"));
	}

	[Fact]
	public void EscapeAsksToQuitOnlyOnTheMainMenu ()
	{
		Assert.Contains ("Heading \"Alert\" Message \"Are you sure you want to quit this game?\" Yes No |", Play ("key Escape"));
		Play ("OKPressed", "playPressed");
		Assert.DoesNotContain ("Alert", Play ("key Escape"));
		Play ("quitGame");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void GameStartsAtTheLevelsSpawnPointWithTheArrowOnTheCheckpoint ()
	{
		ToGame (1);
		// Level 3 spawns at (100 * 3, 5, 0) and faces 3 * 20 = 60 degrees. Helicopter1 stays
		// inactive because the second model was chosen.
		Assert.StartsWith ("Helicopter2 active at (300, 5, 0) angles (0, 60, 0)", Play ("show Helicopter2"));
		Assert.False (Active ("Helicopter1"));
		// From (300, 5, 0) to the pickup at (300, 0, 50), the arrow pitches by atan(5/50) = 5.71
		// degrees with no yaw.
		Assert.Matches ("Arrow active at \\(300, 5, 0\\) angles \\(5.71, 0, 0\\)(.|\n)*Target=Pickup", Play ("show Arrow"));
		Assert.False (GameObject.Find ("MusicManager").GetComponent<AudioSource> ().enabled);
	}

	[Fact]
	public void HookCarriesTheLoadUntilReleased ()
	{
		ToGame ();
		Assert.Contains ("Release", Play ("enter Hook hook (1)"));
		string hung = Play ("show Cube");
		Assert.StartsWith ("Cube active at (0, 6.86, 0)", hung);
		Assert.DoesNotContain ("Rigidbody", hung);
		Assert.Contains ("Rigidbody mass=10", Play ("ReleaseButtonPressed", "show Cube"));
		// With the SphereCollider gone, Run finds no collider on hook (1) and sends nothing, so a
		// second catch cannot happen.
		Assert.DoesNotContain ("SphereCollider", Play ("show hook (1)"));
		Assert.DoesNotContain ("trigger", Play ("enter Hook hook (1)"));
		Assert.Null (GameObject.Find ("Cube").transform.parent);
	}

	[Fact]
	public void CheckpointsCompleteInTurnAndTheFinalDropWins ()
	{
		ToGame ();
		// The helicopter leaving the pickup is not enough; the next step, where the cube leaves
		// and a quarter second passes, is what clears the pickup.
		Play ("enter Pickup Cube", "exit Pickup Helicopter1");
		Assert.False (Active ("Drop"));
		Play ("exit Pickup Cube", "wait 0.25");
		Assert.False (Active ("Pickup"));
		Assert.Contains ("Target=Drop", Play ("show Arrow"));
		Play ("enter Drop Helicopter1");
		Assert.False (Active ("FinalDrop"));
		Play ("enter Drop Cube", "wait 0.25");
		Assert.False (Active ("Drop"));
		Assert.Contains ("Target=FinalDrop", Play ("show Arrow"));
		// The enter frame and wait 2.75 make 23 frames of 0.125 s, so 2.875 s pass without a win;
		// the two frames of wait 0.25 bring the load.
		Assert.DoesNotContain ("loads scene 3", Play ("enter FinalDrop Cube", "wait 2.75"));
		Assert.Contains ("loads scene 3", Play ("wait 0.25"));
	}

	[Fact]
	public void ThrottleBandsStepTheEngineForceAndSchemeTwoHidesTheJoystick ()
	{
		Assert.DoesNotContain ("Joystick", ToGame (0, 2));
		HelicopterController helicopter = GameObject.Find ("Helicopter1").GetComponent<HelicopterController> ();
		// Each row is a slider value and the change in EngineForce expected from the single frame
		// its command runs, compared to four decimals.
		float[,] bands = { { 0.775f, 0.1f }, { 0.6f, 0.008f }, { 0.5f, -0.008f }, { 0.4f, -0.008f }, { 0.2f, -0.3f } };
		for (int k = 0; k < bands.GetLength (0); k++)
		{
			float before = helicopter.EngineForce;
			Play ("slider " + bands [k, 0]);
			Assert.Equal (before + bands [k, 1], helicopter.EngineForce, 4);
		}
	}

	[Fact]
	public void PauseStopsTheCountdownAndTheGameButtonsWork ()
	{
		ToGame ();
		string paused = Play ("PauseClicked");
		Assert.Contains ("Pause", paused);
		Assert.Equal (paused.Split ('"') [1], Play ("wait 2").Split ('"') [1]);
		// Split('"')[1] is the first quoted text, the countdown, since the hidden popup prints
		// nothing; [^2] is the last quoted text, the countdown on the last of the two screens
		// printed.
		Assert.NotEqual (paused.Split ('"') [1], Play ("ResumeClicked", "wait 2").Split ('"') [^2]);
		foreach (string camera in new[] { "TopCamera", "HookCamera", "MainCamera" })
		{
			Play ("CameraClicked");
			Assert.True (Active (camera));
			Assert.Equal (1, new[] { "MainCamera", "TopCamera", "HookCamera" }.Count (Active));
		}
		Assert.Matches ("loads scene 1\nloads scene 2\n", Play ("ReplayClicked"));
		Assert.Matches ("MusicManager plays Song1(.|\n)*loads scene 0", Play ("MainMenuClicked"));
	}

	[Fact]
	public void TimeUpLosesAndTheFailedScreenShowsTheTimeSpent ()
	{
		Assert.Contains ("TimeRemaining \"02:04\"", ToGame ());
		Assert.EndsWith ("TimeRemaining \"02:03\" Throttle Joystick\n", Play ("wait 1"));
		Assert.DoesNotContain ("loads scene 4", Play ("wait 126.5"));
		// wait 0.5 runs four frames; the loss lands within them, and the failed screen shows its
		// TimeSpent text.
		string lost = Play ("wait 0.5");
		Assert.Contains ("MusicManager plays Song1", lost);
		Assert.EndsWith ("scene 4 (level failed) | TimeSpent \"128\"\n", lost);
		Assert.Contains ("Chartboost shows more apps", Play ("moreAppsClicked"));
		Assert.Matches ("loads scene 1\nloads scene 2\n", Play ("replayClicked"));
		Play ("wait 128");
		Assert.EndsWith ("scene 0 (main menu) | MainMenu\n", Play ("mainMenuClicked"));
	}
}
