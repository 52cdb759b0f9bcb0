/*
 * Acts out typed commands against the scripts inside a frame-stepped engine, and prints the
 * visible screen after each one. Start fills Engine.scenes with one builder per scene index, so a
 * script's Application.LoadLevel ends in the matching builder when the frame's deferred load runs.
 * Every builder goes through Make, whose objects join Engine.objects in the order they are made.
 * That order decides which script a button reaches and the order in which canvases print.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part for the scripts: builds the six scenes as their scene files would hold
/// them, runs the frames, and turns typed commands into clicks, keys and trigger events.
/// </summary>
public static class Program
{
	const float step = 0.125f;
	static string[] titles = { "main menu", "loading", "game", "level complete", "level failed", "store" };

	public static void Main ()
	{
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
		{
			try
			{
				Run (line);
			}
			catch (Exception e)
			{
				// Buttons run through MethodInfo.Invoke, which wraps a script's exception in a
				// TargetInvocationException, so the inner message is the script's own error; the
				// loop then reads the next line.
				Console.WriteLine ((e.InnerException ?? e).Message);
			}
		}
	}

	public static void Start ()
	{
		Engine.scenes = new Action[] { MainMenu, Loading, Game, Empty, LevelFailed, Empty };
		Engine.Load (0);
		Frame ();
	}

	/// <summary>
	/// Runs one command, then a frame, then prints what the screen shows.
	/// </summary>
	public static void Run (string line)
	{
		// For "enter Hook hook (1)", word[1] is "Hook" and last is "hook (1)". When rest holds no
		// space, IndexOf gives -1 and last is all of rest.
		string[] word = line.Trim ().Split (' ');
		string rest = line.Trim ().Substring (word [0].Length).Trim ();
		string last = rest.Substring (rest.IndexOf (' ') + 1);
		switch (word [0])
		{
		case "key":
			// Engine.Frame clears the key at the end of each frame, so Input.GetKeyDown sees it
			// only in the first frame run for this command.
			Engine.key = (KeyCode)Enum.Parse (typeof(KeyCode), rest);
			break;
		case "slider":
			GameObject.Find ("Throttle").GetComponent<Slider> ().value = float.Parse (rest);
			break;
		case "enter":
		case "exit":
			Collider other = GameObject.Find (last).GetComponent<Collider> ();
			// Physics sends no trigger event for an object without a collider.
			if (other)
			{
				// Every component of the receiving object gets the message, and only those that
				// declare the method react. The copy lets a handler add or remove components while
				// the loop runs.
				foreach (Component c in GameObject.Find (word [1]).components.ToArray ())
				{
					Engine.Send (c, word [0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other);
				}
			}
			break;
		case "wait":
			// With t starting at one step and the closing Frame adding one more, wait 0.25 runs
			// one frame here and two in all. A time that is not a multiple of 0.125 rounds up:
			// wait 0.3 runs three frames.
			for (float t = step; t < float.Parse (rest); t += step)
			{
				Engine.Frame (step);
			}
			break;
		case "show":
			Show (GameObject.Find (rest) ?? Engine.objects.Find (o => o.name == rest));
			break;
		default:
			Press (word [0], word.Length > 1 ? new object[] { int.Parse (word [1]) } : null);
			break;
		}
		Frame ();
	}

	/// <summary>
	/// Runs frames until no scene is loading, so a new scene has started, then prints the screen.
	/// </summary>
	static void Frame ()
	{
		// Engine.Frame tells whether the frame ended with a load, so this runs at least one frame
		// and keeps going while the new scene's scripts ask for another load, as when Loading
		// passes straight on to the game.
		while (Engine.Frame (step))
		{
		}
		Print ();
	}

	static void Press (string method, object[] args)
	{
		foreach (MonoBehaviour b in Engine.Scripts ())
		{
			// GetMethod finds only public methods, and the first script in Scripts() order that
			// has one gets the call, so a name shared by two active scripts reaches the one listed
			// first.
			MethodInfo m = b.GetType ().GetMethod (method);
			if (m != null)
			{
				m.Invoke (b, args);
				return;
			}
		}
		Console.WriteLine ("no button " + method);
	}

	static void Show (GameObject g)
	{
		Console.WriteLine (g.name + (g.activeInHierarchy ? " active" : " inactive") + " at " + g.transform.position + " angles " + g.transform.localEulerAngles);
		foreach (Component c in g.components)
		{
			string fields = "";
			foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				object v = f.GetValue (c);
				fields += " " + f.Name + "=" + (v is UnityEngine.Object ? ((UnityEngine.Object)v).name : v is Array ? "[" + ((Array)v).Length + "]" : v);
			}
			Console.WriteLine ("  " + c.GetType ().Name + fields);
		}
	}

	static void Print ()
	{
		string screen = "scene " + Engine.scene + " (" + titles [Engine.scene] + ")";
		foreach (GameObject g in Engine.objects)
		{
			// Only active canvases print, in creation order. A kept PopupCanvas was made before
			// any later scene's Canvas, so an open popup prints ahead of the scene's own controls.
			if (g.name.EndsWith ("Canvas") && g.activeInHierarchy)
			{
				screen += " |" + Shown (g);
			}
		}
		Console.WriteLine (screen);
	}

	static string Shown (GameObject g)
	{
		string s = "";
		foreach (Transform child in g.transform)
		{
			Text text = child.GetComponent<Text> ();
			string inner = Shown (child.gameObject);
			// Inactive children and everything under them are left out; an active child with shown
			// children prints as Name [ ... ], as in SelectHelicopter [ NextArrow Helicopter1 ].
			if (child.gameObject.activeSelf)
			{
				s += " " + child.name + (text ? " \"" + text.text + "\"" : "") + (inner != "" ? " [" + inner + " ]" : "");
			}
		}
		return s;
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject (name);
		g.transform.parent = parent ? parent.transform : null;
		g.transform.localPosition = new Vector3 (x, y, z);
		g.SetActive (active);
		return g;
	}

	static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	static T Add<T> (string name, GameObject parent, bool active = true) where T : Component, new()
	{
		return Make (name, parent, active).AddComponent<T> ();
	}

	static void Empty ()
	{
	}

	static void MainMenu ()
	{
		// These managers are built again each time scene 0 loads; AdsInappManager's Awake destroys
		// a second copy, and the tests expect one of each after a return to the menu.
		GameObject music = Make ("MusicManager");
		music.AddComponent<AudioSource> ();
		music.AddComponent<MusicManager> ().songs = new[] { Clip ("Song1"), Clip ("Song2"), Clip ("Song3") };
		GameObject sound = Make ("SoundManager");
		sound.AddComponent<AudioSource> ();
		sound.AddComponent<SoundManager> ().soundToPlay = Clip ("Click");
		PopUpManager popUp = Make ("PopupManager").AddComponent<PopUpManager> ();
		popUp.popUpCanvas = Make ("PopupCanvas", popUp.gameObject, false);
		popUp.popUpHeadingText = Add<Text> ("Heading", popUp.popUpCanvas);
		popUp.popUpMessageText = Add<Text> ("Message", popUp.popUpCanvas);
		popUp.okButton = Add<Image> ("OK", popUp.popUpCanvas);
		popUp.appQuitYesButton = Add<Image> ("Yes", popUp.popUpCanvas);
		popUp.appQuitNoButton = Add<Image> ("No", popUp.popUpCanvas);
		Make ("AdsInAppManager").AddComponent<AdsInappManager> ().rateUsURL = "market://details?id=com.example.helicopter";

		GameObject canvas = Make ("Canvas");
		GameObject scriptManager = Make ("ScriptManager");
		MainMenuUIManager menu = scriptManager.AddComponent<MainMenuUIManager> ();
		SelectVehicleManager select = scriptManager.AddComponent<SelectVehicleManager> ();
		// While disabled it still gets Awake from Engine.Frame, but no Start or Update until it is
		// enabled.
		select.enabled = false;
		menu.mainMenu = Make ("MainMenu", canvas, false);
		menu.SelectHelicopter = select.SelectHelicopter = Make ("SelectHelicopter", canvas, false);
		menu.LevelSelect = select.SelectLevel = Make ("LevelSelect", canvas, false);
		menu.controlSelect = Make ("ControlSelect", canvas, false);
		select.previousArrow = Make ("PreviousArrow", select.SelectHelicopter);
		select.nextArrow = Make ("NextArrow", select.SelectHelicopter);
		select.helicopters = new GameObject[3];
		for (int k = 0; k < 3; k++)
		{
			select.helicopters [k] = Make ("Helicopter" + (k + 1), select.SelectHelicopter, false);
			select.helicopters [k].AddComponent<Rotator> ();
		}
		menu.lockImage = new GameObject[15];
		menu.levelNumber = new GameObject[15];
		menu.levelTime = new int[15];
		for (int k = 0; k < 15; k++)
		{
			// Level k+1 gets 115 + 5k seconds, so level 1 has 115 and level 3, which the tests
			// play, has 125.
			menu.levelTime [k] = 115 + 5 * k;
			menu.lockImage [k] = Make ("Lock" + (k + 1), menu.LevelSelect, false);
			menu.levelNumber [k] = Make ("Level" + (k + 1), menu.LevelSelect, false);
		}
	}

	static void Loading ()
	{
		// global:: is needed because inside Program the name Loading means this method, not the
		// script class; LevelFailed below has the same clash.
		Make ("Loading").AddComponent<global::Loading> ();
	}

	static void Game ()
	{
		GameObject scriptManager = Make ("ScriptManager");
		GameLogic logic = scriptManager.AddComponent<GameLogic> ();
		MainGameUIManager ui = scriptManager.AddComponent<MainGameUIManager> ();
		ThrottleControl throttle = scriptManager.AddComponent<ThrottleControl> ();
		logic.helicopter = throttle.listHelicopter = new GameObject[3];
		ui.mainCamera = new GameObject[3];
		ui.topCamera = new GameObject[3];
		ui.hookCamera = new GameObject[3];
		for (int k = 0; k < 3; k++)
		{
			GameObject helicopter = logic.helicopter [k] = Make ("Helicopter" + (k + 1), null, false);
			helicopter.AddComponent<HelicopterController> ();
			helicopter.AddComponent<Collider> ();
			Make ("Arrow", helicopter, false).AddComponent<LookAtTargetController> ();
			ui.mainCamera [k] = Make ("MainCamera", helicopter);
			ui.topCamera [k] = Make ("TopCamera", helicopter, false);
			ui.hookCamera [k] = Make ("HookCamera", helicopter, false);
		}
		logic.levelsContainer = Make ("Levels");
		logic.helicopterYAngle = new float[15];
		for (int k = 1; k <= 15; k++)
		{
			logic.helicopterYAngle [k - 1] = k * 20;
			GameObject level = Make ("Level_" + k, logic.levelsContainer, false);
			// Level 3 spawns at (300, 5, 0) facing 3 * 20 = 60 degrees. The pickup at (300, 0, 50)
			// lies 5 down and 50 ahead, which LookAt turns into a pitch of atan(5/50) = 5.71
			// degrees and a yaw of 0.
			Make ("SpawnPoint", level, true, k * 100, 5, 0);
			GameObject checkpoints = Make ("Checkpoints", level);
			Make ("Pickup", checkpoints, true, k * 100, 0, 50).AddComponent<CheckpointManager> ().isPickupCheckpoint = true;
			Make ("Drop", checkpoints, false, k * 100 + 50, 0, 100).AddComponent<CheckpointManager> ().isDropCheckpoint = true;
			Make ("FinalDrop", checkpoints, false, k * 100 - 50, 0, 150).AddComponent<CheckpointManager> ().isFinalDropCheckpoint = true;
		}
		ui.hook = Make ("Hook", null, true, 0, 20, 0);
		ui.hook.AddComponent<HookLogic> ();
		GameObject load = Make ("Cube", null, true, 0, 0, 10);
		load.AddComponent<Collider> ();
		load.AddComponent<Rigidbody> ();
		// Run's GetComponent<Collider> also matches this SphereCollider, so "enter Hook hook (1)"
		// reaches the hook's scripts.
		Make ("hook (1)", load).AddComponent<SphereCollider> ();

		GameObject canvas = Make ("Canvas");
		ui.timeRemaining = Add<Text> ("TimeRemaining", canvas);
		ui.releaseButton = Make ("Release", canvas, false);
		ui.pauseContainer = Make ("Pause", canvas, false);
		throttle.slider = Add<Slider> ("Throttle", canvas);
		throttle.joystick = Make ("Joystick", canvas);
	}

	static void LevelFailed ()
	{
		GameObject canvas = Make ("Canvas");
		Make ("LevelFailed").AddComponent<global::LevelFailed> ().timeSpentText = Add<Text> ("TimeSpent", canvas);
	}
}
