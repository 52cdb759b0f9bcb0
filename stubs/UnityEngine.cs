// Stand-in for the Unity engine, which is not on this machine and is not rebuilt. It holds only the
// members that the scripts call, plus Engine, which the host uses to build scenes and run frames.
// No physics, rendering or sound: where the engine would act, it prints a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}

		public static void Destroy (Object o)
		{
			if (o)
			{
				o.destroyed = true;
				Engine.doomed.Add (o);
			}
		}

		public static void DontDestroyOnLoad (Object o)
		{
			Transform t = o is GameObject ? ((GameObject)o).transform : ((Component)o).transform;
			while (t.parent)
			{
				t = t.parent;
			}
			t.gameObject.kept = true;
		}
	}

	public class GameObject : Object
	{
		public List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf = true;
		internal bool kept;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find (o => o.name == name && o.activeInHierarchy && o);
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)components.Find (c => c is T && c);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Run (this, routine);
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();
		public Vector3 localPosition, localEulerAngles;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform)
				{
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value)
				{
					value.children.Add (this);
					world = world - value.position;
				}
				localPosition = world;
			}
		}

		public Vector3 position
		{
			get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToArray ().GetEnumerator ();
		}

		public void Rotate (float x, float y, float z)
		{
			localEulerAngles = localEulerAngles + new Vector3 (x, y, z);
		}

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			float flat = (float)Math.Sqrt (d.x * d.x + d.z * d.z);
			localEulerAngles = new Vector3 (-(float)(Math.Atan2 (d.y, flat) * 180 / Math.PI), (float)(Math.Atan2 (d.x, d.z) * 180 / Math.PI), 0);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString ()
		{
			return "(" + x.ToString ("0.##") + ", " + y.ToString ("0.##") + ", " + z.ToString ("0.##") + ")";
		}
	}

	public class Collider : Component
	{
	}

	public class SphereCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool playing;

		// A disabled source stops, and Play does nothing until it is enabled again.
		public bool isPlaying
		{
			get { return playing = playing && enabled; }
		}

		public void Play ()
		{
			if (enabled)
			{
				playing = true;
				Debug.Log (name + " plays " + clip.name);
			}
		}

		public void Stop ()
		{
			playing = false;
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.key == key;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Mathf
	{
		public static float Abs (float f)
		{
			return Math.Abs (f);
		}

		public static float Floor (float f)
		{
			return (float)Math.Floor (f);
		}

		public static int RoundToInt (float f)
		{
			return (int)Math.Round (f);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	/// <summary>
	/// Kept in memory. An int and a float are kept apart: a key read as the other type gives 0.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key)
		{
			object v;
			return values.TryGetValue (key, out v) && v is int ? (int)v : 0;
		}

		public static float GetFloat (string key)
		{
			object v;
			return values.TryGetValue (key, out v) && v is float ? (float)v : 0;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void SetFloat (string key, float value)
		{
			values [key] = value;
		}

		public static void Save ()
		{
		}
	}

	public static class Application
	{
		public static void LoadLevel (int index)
		{
			Engine.next = index;
		}

		// All scenes are local, so each has fully streamed.
		public static float GetStreamProgressForLevel (int index)
		{
			return 1;
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("open " + url);
		}

		public static void Quit ()
		{
			Engine.quit = true;
			Debug.Log ("quit");
		}
	}

	/// <summary>
	/// The host's side of the stand-in: scene builders, the frame loop and the key held this frame.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject> ();
		public static Action[] scenes;
		public static int scene;
		public static int? next;
		public static bool quit;
		public static KeyCode key;
		internal static List<Object> doomed = new List<Object> ();
		static List<Routine> routines = new List<Routine> ();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
		}

		/// <summary>
		/// The scripts on active objects that are not destroyed, in the order their objects were made.
		/// </summary>
		public static List<MonoBehaviour> Scripts ()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour> ();
			foreach (GameObject o in objects.ToArray ())
			{
				if (o && o.activeInHierarchy)
				{
					foreach (Component c in o.components)
					{
						if (c is MonoBehaviour && c)
						{
							list.Add ((MonoBehaviour)c);
						}
					}
				}
			}
			return list;
		}

		public static void Send (Component c, string method, params object[] args)
		{
			MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
			{
				m.Invoke (c, args);
			}
		}

		/// <summary>
		/// Runs the coroutine to its next yield, and keeps it while it has one.
		/// </summary>
		internal static void Run (MonoBehaviour owner, IEnumerator body)
		{
			if (body.MoveNext ())
			{
				WaitForSeconds w = body.Current as WaitForSeconds;
				routines.Add (new Routine { owner = owner, body = body, wait = w == null ? 0 : w.seconds });
			}
		}

		/// <summary>
		/// One frame: Awake, Start once when enabled, Update, the coroutines started before this
		/// frame, then the deferred destroys and scene load. It tells whether a scene loaded.
		/// </summary>
		public static bool Frame (float step)
		{
			Time.deltaTime = step * Time.timeScale;
			Routine[] waiting = routines.ToArray ();
			foreach (MonoBehaviour b in Scripts ())
			{
				if (!b.awoken)
				{
					b.awoken = true;
					Send (b, "Awake");
				}
			}
			foreach (string stage in new[] { "Start", "Update" })
			{
				foreach (MonoBehaviour b in Scripts ())
				{
					if (b.enabled && b.started == (stage == "Update"))
					{
						b.started = true;
						Send (b, stage);
					}
				}
			}
			foreach (Routine r in waiting)
			{
				if (!r.owner || (r.wait -= Time.deltaTime) <= 0)
				{
					routines.Remove (r);
					if (r.owner)
					{
						Run (r.owner, r.body);
					}
				}
			}
			key = KeyCode.None;
			bool loads = next != null;
			EndFrame ();
			return loads;
		}

		static void EndFrame ()
		{
			for (int i = 0; i < doomed.Count; i++)
			{
				GameObject g = doomed [i] as GameObject;
				if (g == null)
				{
					Component c = (Component)doomed [i];
					c.gameObject.components.Remove (c);
					Send (c, "OnDestroy");
					continue;
				}
				objects.Remove (g);
				g.transform.parent = null;
				foreach (Transform child in g.transform)
				{
					Object.Destroy (child.gameObject);
				}
				foreach (Component c in g.components)
				{
					c.destroyed = true;
					Send (c, "OnDestroy");
				}
			}
			doomed.Clear ();
			if (next != null)
			{
				Load ((int)next);
			}
		}

		/// <summary>
		/// A new run: every object is destroyed, kept ones too, and the prefs are cleared.
		/// </summary>
		public static void Reset ()
		{
			foreach (GameObject o in objects.ToArray ())
			{
				Object.Destroy (o);
			}
			EndFrame ();
			PlayerPrefs.values.Clear ();
			Time.timeScale = 1;
			quit = false;
		}

		/// <summary>
		/// Destroys every object whose root is not kept by DontDestroyOnLoad, then builds the scene.
		/// </summary>
		public static void Load (int index)
		{
			next = null;
			foreach (GameObject o in objects.ToArray ())
			{
				if (!o.transform.parent && !o.kept)
				{
					Object.Destroy (o);
				}
			}
			EndFrame ();
			Debug.Log ("loads scene " + index);
			scene = index;
			scenes [index] ();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
	}

	public class Slider : Component
	{
		public float value;
	}
}
