// Stand-in for the Unity engine (namespace UnityEngine), which is not here and is not rebuilt:
// no rendering and no physics simulation, only what the game's scripts call and what a host
// (example/) needs to run them, with plain behaviour. Engine runs the frames and loads the scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Object does not overload ==, so a destroyed object stays unequal to null; in Unity it
	/// compares equal to null once destroyed.
	/// </summary>
	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Only GameObjects can be copied here, as both overloads cast to GameObject; Unity also
		/// instantiates a Component by copying its object.
		/// </summary>
		public static Object Instantiate (Object original) {
			Transform t = ((GameObject)original).transform;
			return Instantiate (original, t.position, t.rotation);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return Copy ((GameObject)original, null, position, rotation);
		}

		/// <summary>
		/// Each child keeps its original position, so a copy placed elsewhere leaves its children
		/// where they were; Unity moves them with the copy.
		/// </summary>
		static GameObject Copy (GameObject original, Transform parent, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject (parent == null ? original.name + "(Clone)" : original.name);
			copy.tag = original.tag;
			copy.SetActive (original.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.parent = parent;
			foreach (Component c in original.components.Where (c => !(c is Transform))) {
				Component k = (Component)c.MemberwiseClone ();
				k.gameObject = copy;
				if (k is MonoBehaviour m)
					m.awoken = m.started = false;
				copy.components.Add (k);
			}
			foreach (Transform child in original.transform.children)
				Copy (child.gameObject, copy.transform, child.position, child.rotation);
			return copy;
		}

		// The active objects of the scene, or their components, oldest first.
		public static T[] FindObjectsOfType<T> () where T : Object {
			return GameObject.scene.Where (o => o.activeInHierarchy).SelectMany (o => o.components.Prepend<Object> (o)).OfType<T> ().ToArray ();
		}

		/// <summary>
		/// Removal takes effect at once; Unity destroys the object only after the current Update
		/// loop.
		/// </summary>
		public static void Destroy (Object obj, float t = 0) {
			if (t > 0)
				Engine.After (t, () => Destroy (obj));
			else if (obj is GameObject o)
				o.Remove ();
			else if (obj is Component c)
				c.gameObject.components.Remove (c);
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public Transform transform { get; }

		// A prefab stays outside the scene until it is instantiated.
		public GameObject (string name, bool prefab = false) {
			this.name = name;
			transform = AddComponent<Transform> ();
			if (!prefab)
				scene.Add (this);
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T[] GetComponentsInChildren<T> () {
			List<T> found = components.OfType<T> ().ToList ();
			foreach (Transform child in transform.children.Where (t => t.gameObject.activeSelf))
				found.AddRange (child.gameObject.GetComponentsInChildren<T> ());
			return found.ToArray ();
		}

		public static GameObject Find (string name) { return FindObjectsOfType<GameObject> ().FirstOrDefault (o => o.name == name); }

		public static GameObject FindGameObjectWithTag (string tag) { return FindObjectsOfType<GameObject> ().FirstOrDefault (o => o.tag == tag); }

		/// <summary>
		/// A message that no script answers is dropped silently; Unity's default SendMessage logs
		/// an error for it.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour> ().ToArray ())
				Engine.Call (m, methodName, value);
		}

		internal void Remove () {
			scene.Remove (this);
			foreach (Transform child in transform.children)
				child.gameObject.Remove ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T> (); }

		// On an active object of the scene, and not taken off it.
		internal bool live {
			get { return GameObject.scene.Contains (gameObject) && gameObject.activeInHierarchy && gameObject.components.Contains (this); }
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public static void print (object message) { Console.WriteLine (message); }

		public void Invoke (string methodName, float time) {
			Engine.After (time, () => { if (live) Engine.Call (this, methodName); });
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		/// <summary>
		/// A world position set on its own: moving a parent leaves its children in place, unlike
		/// Unity, where children follow their parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public void Translate (float x, float y, float z) { position = position + new Vector3 (x, y, z); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		/// <summary>
		/// Any index other than 0 or 1 gives z; Unity throws for indices outside 0 to 2.
		/// </summary>
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	}

	// No rotation is simulated: every rotation is the identity.
	public struct Quaternion {
		public static readonly Quaternion identity;
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material;
	}

	public class Material : Object { }

	public class AudioSource : Behaviour {
		public void Play () { Console.WriteLine ("sound of " + name + " plays"); }
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Collision {
		public GameObject gameObject;
	}

	// A box at its object's position.
	public class Collider : Component {
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement {
		public Rect pixelInset;
	}

	public class GUILayer : Behaviour {
		public GUIElement HitTest (Vector3 screenPosition) {
			GUITexture hit = null;
			foreach (GUITexture g in FindObjectsOfType<GUITexture> ().Where (g => g.enabled)) {
				Rect r = g.pixelInset;
				float x = g.transform.position.x * Screen.width + r.x, y = g.transform.position.y * Screen.height + r.y;
				if (screenPosition.x >= x && screenPosition.x <= x + r.width && screenPosition.y >= y && screenPosition.y <= y + r.height
					&& (hit == null || g.transform.position.z > hit.transform.position.z))
					hit = g;
			}
			return hit;
		}
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public static Camera main {
			get { return FindObjectsOfType<Camera> ().FirstOrDefault (c => c.gameObject.tag == "MainCamera"); }
		}

		/// <summary>
		/// Every ray points along +z from a point on the camera's plane, as for an unrotated
		/// orthographic camera; Unity follows the camera's projection and rotation.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 position) {
			float k = 2 * orthographicSize / Screen.height;
			Vector3 shift = new Vector3 (position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0);
			return new Ray (transform.position + shift * k, new Vector3 (0, 0, 1));
		}
	}

	public static class Physics {
		// The nearest active collider that the ray enters within maxDistance.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit ();
			float nearest = maxDistance;
			foreach (Collider c in Object.FindObjectsOfType<Collider> ()) {
				float enter = float.NegativeInfinity, exit = maxDistance;
				for (int i = 0; i < 3; i++) {
					float o = ray.origin[i], d = ray.direction[i];
					float low = c.transform.position[i] - c.size[i] / 2, high = low + c.size[i];
					if (d == 0) {
						if (o < low || o > high)
							exit = -1;
						continue;
					}
					enter = Math.Max (enter, Math.Min ((low - o) / d, (high - o) / d));
					exit = Math.Min (exit, Math.Max ((low - o) / d, (high - o) / d));
				}
				if (enter >= 0 && enter <= exit && enter <= nearest) {
					nearest = enter;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public static class Screen {
		public static int width, height;
	}

	public enum KeyCode { None, Escape, Mouse0 }

	// Set by the host; a press lasts one frame.
	public static class Input {
		public static Vector3 mousePosition;
		public static int touchCount;
		public static KeyCode pressed;

		public static bool GetMouseButtonDown (int button) { return button == 0 && pressed == KeyCode.Mouse0; }

		public static bool GetKeyDown (KeyCode key) { return key == pressed; }

		/// <summary>
		/// True only in the frame of a press, like GetKeyDown; Unity's GetKey stays true while the
		/// key is held.
		/// </summary>
		public static bool GetKey (KeyCode key) { return key == pressed; }
	}

	public static class Time {
		public static float timeScale = 1;
		public static float timeSinceLevelLoad { get; internal set; }
	}

	// Kept in memory.
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static bool HasKey (string key) { return ints.ContainsKey (key); }

		public static int GetInt (string key) { return ints.GetValueOrDefault (key); }

		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

	public static class Application {
		public static RuntimePlatform platform;
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel (string name) { Engine.next = name; }

		public static void LoadLevel (int index) { LoadLevel (Engine.scenes[index]); }

		public static void OpenURL (string url) { Console.WriteLine ("open " + url); }

		public static void Quit () {
			Console.WriteLine ("the application quits");
			Engine.quit = true;
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Social {
		class Leaderboard : SocialPlatforms.ILeaderboard {
			public string id { get; set; }
		}

		public static SocialPlatforms.ILeaderboard CreateLeaderboard () { return new Leaderboard (); }
	}

	public class WWW {
		public static string EscapeURL (string s) { return Uri.EscapeDataString (s).Replace ("%20", "+"); }
	}

	// The engine's own loop, which the host drives: frames, game time, level loading.
	public static class Engine {
		public static string[] scenes;
		public static Action<string> build;
		public static bool quit;
		internal static string next;
		static double now;
		static List<KeyValuePair<double, Action>> timers = new List<KeyValuePair<double, Action>> ();

		internal static void After (float seconds, Action action) {
			timers.Add (new KeyValuePair<double, Action> (now + seconds, action));
		}

		// The old scene's objects go, the host builds the new one, and its active objects awake.
		public static void Load (string name) {
			if (!scenes.Contains (name)) {
				Console.WriteLine ("level " + name + " is not in the build");
				return;
			}
			GameObject.scene.Clear ();
			timers.Clear ();
			Time.timeSinceLevelLoad = 0;
			Application.loadedLevelName = name;
			Console.WriteLine ("level " + name + " loads");
			build (name);
			Awake ();
		}

		public static void Frame (float seconds) {
			Awake ();
			foreach (MonoBehaviour m in Behaviours ().Where (m => !m.started))
				if (m.enabled && m.live) {
					m.started = true;
					Call (m, "Start");
				}
			foreach (MonoBehaviour m in Behaviours ())
				if (m.enabled && m.live)
					Call (m, "Update");
			Input.pressed = KeyCode.None;
			now += seconds * Time.timeScale;
			Time.timeSinceLevelLoad += seconds * Time.timeScale;
			foreach (KeyValuePair<double, Action> timer in timers.Where (t => t.Key <= now).ToArray ()) {
				timers.Remove (timer);
				timer.Value ();
			}
			if (next != null) {
				string level = next;
				next = null;
				Load (level);
			}
		}

		static void Awake () {
			foreach (MonoBehaviour m in Behaviours ().Where (m => !m.awoken))
				if (m.live) {
					m.awoken = true;
					Call (m, "Awake");
				}
		}

		static MonoBehaviour[] Behaviours () {
			return GameObject.scene.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToArray ();
		}

		// An exception from one script is logged and the rest goes on.
		internal static void Call (MonoBehaviour m, string method, object arg = null) {
			MethodInfo f = m.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				f?.Invoke (m, f.GetParameters ().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ILeaderboard {
		string id { get; set; }
	}
}
