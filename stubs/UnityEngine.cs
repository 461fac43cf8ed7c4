// Stand-in for the Unity engine: the members that the scripts in src/ call, doing the real work on
// plain objects. Application.Frame() is the engine's frame step, which the example player drives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Takes only a GameObject, while Unity also clones from a component, and runs Awake on
		/// every copied component even when the copy is inactive; Unity defers Awake of an inactive
		/// object's components until it is activated.
		/// </summary>
		public static Object Instantiate (Object original) {
			Dictionary<object, object> map = new Dictionary<object, object> ();
			GameObject copy = Copy ((GameObject)original, map);
			copy.name += "(Clone)";
			// Fields that pointed inside the original point at the copies.
			foreach (Component c in map.Values.OfType<Component> ()) {
				for (Type t = c.GetType (); t != typeof(Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue (c);
						if (v != null && map.ContainsKey (v))
							f.SetValue (c, map [v]);
					}
				}
			}
			foreach (Component c in map.Values.OfType<Component> ())
				Application.Call (c, "Awake");
			return copy;
		}

		static GameObject Copy (GameObject g, Dictionary<object, object> map) {
			GameObject copy = new GameObject (g.name);
			map [g] = copy;
			map [g.transform] = copy.transform;
			copy.SetActive (g.activeSelf);
			copy.transform.localPosition = g.transform.localPosition;
			copy.transform.localScale = g.transform.localScale;
			copy.transform.localEulerAngles = g.transform.localEulerAngles;
			foreach (Component c in g.components.Where (c => !(c is Transform))) {
				Component cc = (Component)c.MemberwiseClone ();
				map [c] = cc;
				copy.components.Add (cc);
			}
			foreach (Transform child in g.transform.children)
				Copy (child.gameObject, map).transform.parent = copy.transform;
			return copy;
		}
	}

	public class GameObject : Object {
		/// <summary>The objects of the loaded scene.</summary>
		public static List<GameObject> all = new List<GameObject> ();
		public List<Component> components = new List<Component> ();
		public Transform transform;
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			all.Add (this);
			transform = AddComponent<Transform> ();
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { active = value; }

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public Component GetComponent (string type) { return components.Find (c => c.GetType ().Name == type); }
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }

		/// <summary>
		/// Awake runs at once even on an inactive object; Unity waits until the object is active.
		/// </summary>
		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			c.transform = transform ?? (Transform)c;
			components.Add (c);
			Application.Call (c, "Awake");
			return c;
		}

		/// <summary>
		/// Matches the name only; Unity's GameObject.Find also follows a path with "/" through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find (string name) { return all.Find (g => g.name == name && g.activeInHierarchy); }

		/// <summary>
		/// A component without the method is skipped silently; Unity's default SendMessage logs an
		/// error when no component receives it.
		/// </summary>
		public void SendMessage (string method) {
			foreach (Component c in components.ToArray ())
				Application.Call (c, method);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform;
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public Component GetComponent (string type) { return gameObject.GetComponent (type); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal static List<(float time, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)> ();

		public void Invoke (string method, float delay) {
			invokes.Add ((Time.time + delay, this, method));
		}

		public void CancelInvoke () { invokes.RemoveAll (i => i.target == this); }
	}

	public class Transform : Component {
		public List<Transform> children = new List<Transform> ();
		public Vector3 localPosition, localEulerAngles;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		Transform mParent;

		public Transform parent {
			get { return mParent; }
			set {
				if (mParent != null)
					mParent.children.Remove (this);
				mParent = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		/// <summary>
		/// Looks only at direct children by exact name; Unity's Transform.Find also follows a path
		/// with "/".
		/// </summary>
		public Transform Find (string name) { return children.Find (c => c.gameObject.name == name); }

		/// <summary>
		/// Adds the parents' local positions and ignores their rotation and scale, which Unity
		/// applies.
		/// </summary>
		public Vector3 position {
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		public Vector3 eulerAngles {
			get { return mParent == null ? localEulerAngles : mParent.eulerAngles + localEulerAngles; }
			set { localEulerAngles = mParent == null ? value : value - mParent.eulerAngles; }
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	}

	public static class Random {
		static System.Random random = new System.Random ();
		public static int Range (int min, int max) { return random.Next (min, max); }
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
		public static float value { get { return (float)random.NextDouble (); } }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Time {
		public static float timeScale = 1f, deltaTime, time;
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public void PlayOneShot (AudioClip clip) { Debug.Log ("sound " + clip.name); }
	}

	public class BoxCollider : Component {
		public Vector3 size;
	}

	public class TextAsset : Object {
		public string text;
	}

	public class Texture : Object { }

	/// <summary>
	/// Holds only four keys, so Enum.Parse in the example player rejects every other Unity key
	/// name.
	/// </summary>
	public enum KeyCode { UpArrow, RightArrow, LeftArrow, LeftShift }

	public static class Input {
		/// <summary>Keys pressed and released in this frame; the player sets them.</summary>
		public static HashSet<KeyCode> down = new HashSet<KeyCode> (), up = new HashSet<KeyCode> ();
		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return up.Contains (key); }
	}

	public class HideInInspector : Attribute { }

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menu) { }
	}

	public static class PlayerPrefs {
		static string file = Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "playerprefs.txt";
		public static Dictionary<string, string> keys = File.Exists (file)
			? File.ReadAllLines (file).Select (l => l.Split ('=', 2)).ToDictionary (p => p [0], p => p [1])
			: new Dictionary<string, string> ();

		public static int GetInt (string key) { return keys.ContainsKey (key) ? int.Parse (keys [key]) : 0; }
		public static void SetInt (string key, int value) { keys [key] = value.ToString (); }
		public static string GetString (string key) { return keys.ContainsKey (key) ? keys [key] : ""; }
		public static void SetString (string key, string value) { keys [key] = value; }
		public static void Save () { File.WriteAllLines (file, keys.Select (k => k.Key + "=" + k.Value)); }
	}

	public static class Resources {
		public static Dictionary<string, Object> prefabs = new Dictionary<string, Object> ();

		public static Object Load (string path) {
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path);
			if (File.Exists (file + ".xml"))
				return new TextAsset { name = path, text = File.ReadAllText (file + ".xml") };
			if (File.Exists (file + ".png"))
				return new Texture { name = Path.GetFileName (path) };
			return prefabs.ContainsKey (path) ? prefabs [path] : null;
		}
	}

	public static class Application {
		/// <summary>The scene names by index, and the player's builder of a scene.</summary>
		public static string[] scenes = new string[0];
		public static Action<int> build;
		public static int loadedLevel = -1;
		static int pending = -1;

		public static void LoadLevel (int index) { pending = index; }
		public static void LoadLevel (string name) { pending = Array.IndexOf (scenes, name); }
		public static void OpenURL (string url) { Debug.Log ("open " + url); }

		/// <summary>One frame of 0.05 s of game time.</summary>
		public static void Frame () {
			Time.deltaTime = 0.05f * Time.timeScale;
			Time.time += Time.deltaTime;
			StartAll ();
			List<Behaviour> live = Live ();
			foreach (var i in MonoBehaviour.invokes.Where (i => i.time <= Time.time).OrderBy (i => i.time).ToList ()) {
				if (MonoBehaviour.invokes.Remove (i))
					Call (i.target, i.method);
			}
			foreach (Behaviour b in live.Where (b => b.enabled && b.gameObject.activeInHierarchy))
				Call (b, "Update");
			if (pending >= 0) {
				GameObject.all.Clear ();
				MonoBehaviour.invokes.Clear ();
				loadedLevel = pending;
				pending = -1;
				build (loadedLevel);
				// The new scene starts before anything can tap it.
				StartAll ();
			}
		}

		static List<Behaviour> Live () {
			return GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<Behaviour> ().Where (b => b.enabled).ToList ();
		}

		/// <summary>Starts waiting behaviours, and those that their Start makes, until none wait.</summary>
		static void StartAll () {
			List<MonoBehaviour> waiting;
			while ((waiting = Live ().OfType<MonoBehaviour> ().Where (b => !b.started).ToList ()).Count > 0) {
				foreach (MonoBehaviour b in waiting) {
					b.started = true;
					Call (b, "Start");
				}
			}
		}

		/// <summary>Calls a method by name, private ones too; an exception in it is logged, as the engine does.</summary>
		public static void Call (object target, string method) {
			for (Type t = target.GetType (); t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) {
					try {
						m.Invoke (target, null);
					} catch (TargetInvocationException e) {
						Console.Error.WriteLine (e.InnerException);
					}
					return;
				}
			}
		}
	}
}
