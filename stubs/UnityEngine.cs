// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): a plain host that keeps
// one scene of objects in memory and runs it frame by frame. It has only the members the game
// calls, plus Engine, which the example and tests use to play the host's part (frames,
// collisions, keys, prefabs, reset). It renders nothing and has no physics engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// Copies the object with its children and components into the scene.
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Copy (original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy (Object obj, float t = 0f)
		{
			Engine.destroys.Add (Tuple.Create (obj, Engine.now + t));
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag here, while Unity rejects a tag that is not defined in
		/// the project.
		/// </summary>
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		internal bool prefab;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		/// <summary>
		/// Only the flag changes. Unity also sends OnEnable or OnDisable, and a first Awake, at
		/// once, while this stub waits for the next Engine.Frame.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () where T : Component { return components.OfType<T> ().ToArray (); }

		/// <summary>
		/// Unity sends Awake to a component added to an active object before AddComponent returns.
		/// Here Awake and Start come in the next Engine.Frame.
		/// </summary>
		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T { gameObject = this };
			if (c is Transform t) {
				// A RectTransform takes the place of the plain Transform.
				t.localPosition = transform.localPosition;
				t.localRotation = transform.localRotation;
				t.localScale = transform.localScale;
				t.parent = transform.parent;
				transform.parent = null;
				components.Remove (transform);
				transform = t;
			}
			components.Add (c);
			return c;
		}

		// Only an active object of the scene is found.
		public static GameObject Find (string name) { return Engine.Scene.FirstOrDefault (o => o.name == name && o.activeInHierarchy); }
		public static GameObject FindWithTag (string tag) { return Engine.Scene.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		internal virtual Component Clone () { return (Component)MemberwiseClone (); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Setting the parent keeps the local values.
		public Transform parent {
			get { return parentTransform; }
			// Unity's parent setter keeps the world position and changes the local one instead.
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		Vector3 ToParent (Vector3 p) { return localPosition + localRotation * Vector3.Scale (localScale, p); }
		Vector3 ToWorld (Vector3 p) { return parent == null ? ToParent (p) : parent.ToWorld (ToParent (p)); }
		Vector3 FromWorld (Vector3 p)
		{
			Vector3 q = Quaternion.Inverse (localRotation) * ((parent == null ? p : parent.FromWorld (p)) - localPosition);
			return new Vector3 (q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.ToWorld (localPosition); }
			set { localPosition = parent == null ? value : parent.FromWorld (value); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void LookAt (Transform target) { LookAt (target.position); }
		public void LookAt (Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction.magnitude > 1e-5f)
				rotation = Quaternion.LookRotation (direction);
		}

		// Moves along the object's own axes.
		public void Translate (Vector3 translation) { position += rotation * translation; }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		internal override Component Clone ()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Clone ();
			copy.awoken = copy.started = false;
			return copy;
		}

		public void Invoke (string methodName, float time) { Engine.Schedule (this, methodName, null, time); }
		public void StartCoroutine (IEnumerator routine) { Engine.Step (this, routine); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component { }

	public class Collision
	{
		public readonly GameObject gameObject;
		public readonly Collider collider;
		internal Collision (GameObject other)
		{
			gameObject = other;
			collider = other.GetComponent<Collider> () ?? new Collider { gameObject = other };
		}
	}

	public class Texture : Object { }
	/// <summary>
	/// Width and height are ignored, unlike Unity, which makes a texture of that size.
	/// </summary>
	public class Texture2D : Texture { public Texture2D (int width, int height) { } }
	public class Sprite : Object { }
	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}
	public class MeshRenderer : Component { public Material material = new Material (); }

	// The editor's renderer is not rebuilt: gizmos draw nothing.
	public static class Gizmos
	{
		public static Color color;
		public static void DrawCube (Vector3 center, Vector3 size) { }
		public static void DrawWireCube (Vector3 center, Vector3 size) { }
	}

	public class PropertyAttribute : Attribute { }
	public class SerializeField : Attribute { }
	public class HeaderAttribute : PropertyAttribute { public HeaderAttribute (string header) { } }

	/// <summary>
	/// Unity's KeyCode has many keys. Here Escape is the only one, so the host's key command
	/// accepts no other.
	/// </summary>
	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) { return Engine.keysDown.Contains (key); }
	}

	public static class Time
	{
		public static float time { get { return (float)Engine.now; } }
		public static float deltaTime { get { return Engine.delta; } }
		public static float timeScale = 1f;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Only ints are kept, and only in memory until Engine.Reset, whereas Unity stores its
		/// prefs between runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) { return ints.TryGetValue (key, out int v) ? v : 0; }
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static bool HasKey (string key) { return ints.ContainsKey (key); }
		public static void DeleteAll () { ints.Clear (); }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public static class Application
	{
		/// <summary>
		/// Only sets a flag that the host reads, where Unity closes the player.
		/// </summary>
		public static void Quit () { Engine.QuitRequested = true; }
		/// <summary>
		/// The URL is printed, not opened.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine ("open URL " + url); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	/// <summary>The host's part, for the example and tests only: Unity's player does this.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Tuple<Object, double>> destroys = new List<Tuple<Object, double>> ();
		static readonly List<Timer> timers = new List<Timer> ();
		static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode> ();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		internal static double now;
		internal static float delta;
		internal static string pendingScene, activeScene = "";

		class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
		}

		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested { get; internal set; }

		/// <summary>The objects of the scene, prefabs left out.</summary>
		public static List<GameObject> Scene { get { return objects.Where (o => !o.prefab).ToList (); } }

		/// <summary>Keeps the object and its children out of the scene until instantiated.</summary>
		public static GameObject MakePrefab (GameObject root)
		{
			root.prefab = true;
			foreach (Transform child in root.transform.children)
				MakePrefab (child.gameObject);
			return root;
		}

		/// <summary>The key goes down in the next frame.</summary>
		public static void PressKey (KeyCode key) { keysPressed.Add (key); }

		/// <summary>Each side's OnCollisionEnter gets a Collision naming the other.</summary>
		public static void Collide (GameObject a, GameObject b)
		{
			Collision withB = new Collision (b), withA = new Collision (a);
			foreach (MonoBehaviour m in a.components.OfType<MonoBehaviour> ().ToList ())
				Send (m, "OnCollisionEnter", withB);
			foreach (MonoBehaviour m in b.components.OfType<MonoBehaviour> ().ToList ())
				Send (m, "OnCollisionEnter", withA);
		}

		public static void Reset ()
		{
			objects.Clear ();
			destroys.Clear ();
			timers.Clear ();
			keysPressed.Clear ();
			keysDown.Clear ();
			now = 0;
			delta = 0f;
			Time.timeScale = 1f;
			pendingScene = null;
			activeScene = "";
			QuitRequested = false;
			PlayerPrefs.DeleteAll ();
			AudioListener.volume = 1f;
			SceneManager.Clear ();
			UnityEngine.Advertisements.Advertisement.Reset ();
			Prime31.GoogleIAB.Reset ();
		}

		/// <summary>Runs one frame of 0.02 s of game time; true when it loaded a scene.</summary>
		public static bool Frame ()
		{
			delta = 0.02f * Time.timeScale;
			// Rounded, so that fifty frames make one second exactly.
			now = Math.Round (now + 0.02 * Time.timeScale, 9);
			keysDown.UnionWith (keysPressed);
			keysPressed.Clear ();

			List<MonoBehaviour> fresh = Behaviours ().Where (b => !b.started).ToList ();
			foreach (MonoBehaviour b in fresh.Where (b => !b.awoken)) {
				b.awoken = true;
				Send (b, "Awake");
			}
			foreach (MonoBehaviour b in fresh.Where (Active)) {
				b.started = true;
				Send (b, "Start");
			}
			foreach (MonoBehaviour b in Behaviours ().Where (b => b.started))
				if (Active (b))
					Send (b, "Update");

			foreach (Timer t in timers.Where (t => t.due <= now).OrderBy (t => t.due).ToList ()) {
				timers.Remove (t);
				if (t.owner.destroyed || t.owner.gameObject.destroyed)
					continue;
				if (t.routine != null)
					Step (t.owner, t.routine);
				else if (Method (t.owner.GetType (), t.method, 0) == null)
					Console.WriteLine ("Trying to Invoke method: " + t.owner.GetType ().Name + "." + t.method + " couldn't be called.");
				else
					Send (t.owner, t.method);
			}

			// Bodies move only by their velocity. Unity's physics also applies gravity and
			// collisions and sends OnCollisionEnter itself, which here only Engine.Collide does.
			foreach (Rigidbody body in Scene.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Rigidbody> ()).ToList ())
				body.transform.position += body.velocity * delta;

			foreach (Tuple<Object, double> d in destroys.Where (d => d.Item2 <= now).ToList ()) {
				destroys.Remove (d);
				Remove (d.Item1);
			}
			keysDown.Clear ();

			if (pendingScene == null)
				return false;
			foreach (GameObject o in Scene)
				Remove (o);
			activeScene = pendingScene;
			pendingScene = null;
			SceneManager.Loaded (activeScene);
			return true;
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return Scene.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static bool Active (MonoBehaviour b)
		{
			return !b.destroyed && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;
		}

		static void Remove (Object obj)
		{
			obj.destroyed = true;
			if (obj is Component c) {
				c.gameObject.components.Remove (c);
				return;
			}
			GameObject go = (GameObject)obj;
			objects.Remove (go);
			foreach (Transform child in go.transform.children.ToList ())
				Remove (child.gameObject);
			go.transform.parent = null;
			timers.RemoveAll (t => t.owner.gameObject == go);
		}

		internal static void Schedule (MonoBehaviour owner, string method, IEnumerator routine, double delay)
		{
			timers.Add (new Timer { owner = owner, method = method, routine = routine, due = now + delay });
		}

		// Runs a coroutine up to its next yield, as Unity does when it is started or resumed.
		internal static void Step (MonoBehaviour owner, IEnumerator routine)
		{
			bool more;
			try {
				more = routine.MoveNext ();
			} catch (Exception e) {
				Report (e, owner, "coroutine");
				return;
			}
			if (more)
				Schedule (owner, null, routine, routine.Current is WaitForSeconds w ? w.seconds : 0.0);
		}

		// Messages are found by name, private ones too, as Unity finds them.
		static MethodInfo Method (Type type, string name, int parameters)
		{
			for (; type != null; type = type.BaseType) {
				MethodInfo m = type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault (x => x.Name == name && x.GetParameters ().Length == parameters);
				if (m != null)
					return m;
			}
			return null;
		}

		static void Send (MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = Method (b.GetType (), message, args.Length);
			if (m == null)
				return;
			try {
				m.Invoke (b, args);
			} catch (TargetInvocationException e) {
				Report (e.InnerException, b, message);
			}
		}

		// Like Unity, an exception in a script is logged and the game goes on.
		internal static void Report (Exception e, object where, string message)
		{
			Console.WriteLine (e.GetType ().Name + ": " + e.Message + " (" + where.GetType ().Name + "." + message + ")");
		}

		internal static GameObject Copy (GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object> ();
			GameObject copy = CopyTree (original, null, map);
			foreach (Component c in map.Values.OfType<Component> ())
				for (Type t = c.GetType (); t != typeof (Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue (c);
						// A field that pointed at the original or one of its parts points at the copy's part.
						if (value != null && map.TryGetValue (value, out object part))
							f.SetValue (c, part);
					}
			return copy;
		}

		static GameObject CopyTree (GameObject original, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject (original.name) { tag = original.tag };
			copy.SetActive (original.activeSelf);
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Where (c => !(c is Transform))) {
				Component part = c.Clone ();
				part.gameObject = copy;
				copy.components.Add (part);
				map[c] = part;
			}
			foreach (Transform child in original.transform.children)
				CopyTree (child.gameObject, copy.transform, map);
			return copy;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public enum LoadSceneMode { Single }

	public static class SceneManager
	{
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		// The scene loads at the end of the frame.
		public static void LoadScene (string sceneName) { Engine.pendingScene = sceneName; }
		public static Scene GetActiveScene () { return new Scene { name = Engine.activeScene }; }
		internal static void Loaded (string name) { sceneLoaded?.Invoke (new Scene { name = name }, LoadSceneMode.Single); }
		internal static void Clear () { sceneLoaded = null; }
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}
}
