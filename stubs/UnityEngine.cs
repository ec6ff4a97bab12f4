// Stand-in for the Unity engine, which can't run here. It is not the engine: it holds only the
// members that the scripts call, and enough of a frame loop (Start, Update, Invoke, coroutines on
// game time) for them to run. Player, at the end, is not Unity's: it is the host's entry.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3 (0f, 0f, 0f);
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString () { return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z); }
	}

	/// <summary>Keeps the Euler angles it was made from, so that they can be read back.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion Euler (float x, float y, float z) { return Euler (new Vector3 (x, y, z)); }
		public static Quaternion Euler (Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf {
		public static int FloorToInt (float f) { return (int)System.Math.Floor (f); }
	}

	public static class Time {
		public static float timeScale = 1f;
		/// <summary>The frame's length times timeScale.</summary>
		public static float deltaTime;
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) { int value; return ints.TryGetValue (key, out value) ? value : 0; }
		public static void SetInt (string key, int value) { ints [key] = value; }
	}

	public static class Debug {
		public static void Log (object message) { System.Console.WriteLine (message); }
	}

	public static class Application {
		/// <summary>Asks the host to load the scene once the current command or frame is done.</summary>
		public static void LoadLevel (string name) { Player.levelAsked = name; }
	}

	public class Texture2D { }

	public class Transform {
		public GameObject gameObject;
		/// <summary>Relative to the parent's position.</summary>
		public Vector3 localPosition;
		public Quaternion localRotation;
		Transform parentTransform;

		public string name { get { return gameObject.name; } }

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent {
			get { return parentTransform; }
			set { Vector3 p = position; Quaternion r = rotation; parentTransform = value; position = p; rotation = r; }
		}
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public Quaternion rotation {
			get { return parent == null ? localRotation : Quaternion.Euler (parent.rotation.eulerAngles + localRotation.eulerAngles); }
			set { localRotation = parent == null ? value : Quaternion.Euler (value.eulerAngles - parent.rotation.eulerAngles); }
		}
	}

	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Player.scene.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public void SetActive (bool value) { active = value; }

		/// <summary>The active, not destroyed object of that name, else null.</summary>
		public static GameObject Find (string name) {
			return Player.scene.Find (o => o.name == name && o.active);
		}

		public T GetComponent<T> () where T : class {
			foreach (Component c in components) if (c is T) return c as T;
			return null;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		/// <summary>Calls that method, public or private, on each of the object's scripts.</summary>
		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (Component c in components.ToArray ()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.Call (methodName, value)) received = true;
			}
			if (!received) Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collider : Component { }

	public class Collision {
		public GameObject gameObject;
	}

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Component {
		internal bool started;
		readonly List<Waiting> waiting = new List<Waiting> ();

		class Waiting {
			public IEnumerator routine;
			public float left;
		}

		public static void print (object message) { Debug.Log (message); }

		/// <summary>Takes the object out of the scene.</summary>
		public static void Destroy (GameObject obj) { Player.scene.Remove (obj); }

		/// <summary>Calls that method, public or private, after that many seconds of game time.</summary>
		public void Invoke (string methodName, float time) { StartCoroutine (Invoking (methodName, time)); }

		IEnumerator Invoking (string methodName, float time) {
			yield return new WaitForSeconds (time);
			Call (methodName);
		}

		/// <summary>Runs the routine to its first yield; a WaitForSeconds waits on game time.</summary>
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				waiting.Add (new Waiting { routine = routine, left = wait == null ? 0f : wait.seconds });
			}
		}

		/// <summary>Calls that method, public or private, if the script has it.</summary>
		internal bool Call (string methodName, object value = null) {
			MethodInfo m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			m.Invoke (this, m.GetParameters ().Length == 0 ? null : new object[] { value });
			return true;
		}

		internal void Tick () {
			foreach (Waiting w in waiting.ToArray ()) {
				w.left -= Time.deltaTime;
				if (w.left > 0f) continue;
				waiting.Remove (w);
				StartCoroutine (w.routine);
			}
		}
	}

	/// <summary>
	/// Not Unity's: the host's entry. Frame plays one frame of the scene; Clear empties it before a
	/// load. levelAsked is the scene that Application.LoadLevel asked for last.
	/// </summary>
	public static class Player {
		public static readonly List<GameObject> scene = new List<GameObject> ();
		public static string levelAsked;

		public static void Clear () { scene.Clear (); }

		/// <summary>Start for each script not yet started, then Update, then its waits.</summary>
		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			foreach (MonoBehaviour b in Behaviours ()) {
				if (!b.started) { b.started = true; b.Call ("Start"); }
			}
			foreach (MonoBehaviour b in Behaviours ()) {
				if (b.started && b.gameObject.activeSelf) { b.Call ("Update"); b.Tick (); }
			}
		}

		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> list = new List<MonoBehaviour> ();
			foreach (GameObject o in scene.ToArray ()) {
				if (!o.activeSelf) continue;
				foreach (Component c in o.components) if (c is MonoBehaviour) list.Add ((MonoBehaviour)c);
			}
			return list;
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Component {
		public Color color = new Color (1f, 1f, 1f, 1f);
	}
}

namespace UnityEngine.SceneManagement { }
