// Plain stand-in for the Unity engine: what the scripts call, and the frame step the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;
		public override string ToString () { return name; }
		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		public List<Component> components = new List<Component> ();
		public GameObject (string name) { this.name = name; transform = AddComponent<Transform> (); Engine.objects.Add (this); }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes in this stub, while Unity also sends OnEnable or OnDisable to the
		/// object's scripts.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }
		/// <summary>
		/// No Awake is called here, unlike Unity, which calls Awake on a script added to an active
		/// object at once.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () { T c = new T (); c.gameObject = this; components.Add (c); return c; }
		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		public static GameObject Find (string name) { return Engine.objects.FirstOrDefault (o => o.activeInHierarchy && o.name == name); }
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag (string tag) { return Engine.objects.FirstOrDefault (o => o.activeInHierarchy && o.tag == tag); }
		public static GameObject FindGameObjectWithTag (string tag) { return FindWithTag (tag); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public void Invoke (string method, float time) { Engine.Later (time, () => Engine.Call (this, method)); }
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ()) Engine.Later (routine.Current is WaitForSeconds ? ((WaitForSeconds) routine.Current).seconds : 0, () => StartCoroutine (routine));
		}
	}

	public class Transform : Component {
		public Vector3 position, eulerAngles;
		public Transform parent;
		public void Rotate (float x, float y, float z) { eulerAngles.x += x; eulerAngles.y += y; eulerAngles.z += z; }
		/// <summary>
		/// Returns the direction unchanged, ignoring rotation, whereas Unity turns it from local
		/// into world space.
		/// </summary>
		public Vector3 TransformDirection (Vector3 direction) { return direction; }
		public Transform FindChild (string name) { return Engine.objects.Where (o => o.transform.parent == this && o.name == name).Select (o => o.transform).FirstOrDefault (); }
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 up = new Vector3 (0, 1, 0);
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
	}

	public struct Color { public static readonly Color yellow; }

	public class Collider : Component { public float radius = 0.5f; }

	public struct RaycastHit {
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		// The direction is taken to be of length 1, as Vector3.up is.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit ();
			foreach (Collider c in Engine.objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<Collider> ()).Where (c => c != null)) {
				Vector3 to = c.transform.position - origin;
				float along = Vector3.Dot (to, direction), inside = c.radius * c.radius - Vector3.Dot (to, to) + along * along;
				float enter = along - (float) Math.Sqrt (inside);
				if (inside >= 0 && enter >= 0 && enter <= maxDistance) { maxDistance = enter; hit.collider = c; }
			}
			return hit.collider != null;
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
		/// <summary>
		/// Draws nothing here; Unity draws the line in the editor.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 direction, Color color) { }
	}

	public static class Time { public static float timeScale = 1; }

	public static class AudioListener { public static bool pause; }

	public enum KeyCode { Escape }

	/// <summary>
	/// Always false in this stub, so Escape is never seen, while Unity reports a key pressed in the
	/// current frame.
	/// </summary>
	public static class Input { public static bool GetKeyDown (KeyCode key) { return false; } }

	public class Sprite : Object { }

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory for this process, unlike Unity, which keeps them between
		/// runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue) { return ints.ContainsKey (key) ? ints[key] : defaultValue; }
		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public static class Application {
		public static string loadedLevelName;
		public static void LoadLevel (string name) { Engine.next = name; }
		public static void LoadLevel (int index) { LoadLevel (Engine.levels[index]); }
		/// <summary>
		/// Only logs the link; Unity opens it.
		/// </summary>
		public static void OpenURL (string url) { Debug.Log ("OpenURL " + url); }
		public static void Quit () { Debug.Log ("Quit"); Engine.quit = true; }
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld {
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) { Debug.Log ("Indicator " + style); }
		public static void StartActivityIndicator () { Debug.Log ("Indicator on"); }
	}

	// For the host: the build list, what builds each scene, and one frame step.
	public static class Engine {
		public static string[] levels;
		public static Action<string> build;
		public static List<GameObject> objects = new List<GameObject> ();
		public static bool quit;
		internal static string next;
		static decimal time;
		static Dictionary<Action, decimal> later = new Dictionary<Action, decimal> ();

		internal static void Later (float seconds, Action action) { later[action] = time + (decimal) seconds; }
		internal static void Call (MonoBehaviour script, string method) {
			MethodInfo m = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke (script, null);
		}
		static List<MonoBehaviour> Running () { return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (s => s.enabled).ToList (); }

		public static void Frame (float seconds) {
			if (next != null) {
				foreach (GameObject o in objects) o.destroyed = true;
				objects.Clear ();
				later.Clear ();
				Application.loadedLevelName = next;
				next = null;
				build (Application.loadedLevelName);
			}
			foreach (MonoBehaviour s in Running ()) if (!s.started) { s.started = true; Call (s, "Start"); }
			foreach (MonoBehaviour s in Running ()) Call (s, "Update");
			time += (decimal) (seconds * Time.timeScale);
			foreach (Action a in later.Where (p => p.Value <= time).Select (p => p.Key).ToList ()) { later.Remove (a); a (); }
		}
	}
}

namespace UnityEngine.UI {
	public class Button : Behaviour { }
	public class Image : Behaviour { public Sprite sprite; }
}

namespace UnityEngine.EventSystems {
	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown (PointerEventData data); }
	public interface IPointerUpHandler { void OnPointerUp (PointerEventData data); }
}
