using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the host's part: loads "Menu1", then turns each command into what Unity's player would
/// do (a button press, a key, time passing, a collision, the car package placing the player) and
/// runs a frame after it.
/// </summary>
public static class Host
{
	public static void Start ()
	{
		Engine.Reset ();
		SceneManager.sceneLoaded += Scenes.Build;
		SceneManager.LoadScene ("Menu1");
		Settle ();
	}

	// A frame, and more while scenes load, so a loaded scene is awake and started.
	static void Settle ()
	{
		while (Engine.Frame ()) {
		}
	}

	static GameObject Active (string name)
	{
		GameObject o = GameObject.Find (name);
		if (o == null)
			Console.WriteLine ("no active object named " + name);
		return o;
	}

	/// <summary>Runs one command; false when the run ends.</summary>
	public static bool Run (string line)
	{
		string[] w = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return true;
		float[] n = w.Skip (1).Select (s => float.TryParse (s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray ();
		switch (w[0] + "/" + (w.Length - 1)) {
		case "quit/0":
			return false;
		case "press/1":
			Press (w[1]);
			break;
		case "key/1":
			if (Enum.TryParse (w[1], out KeyCode key) && Enum.IsDefined (key))
				Engine.PressKey (key);
			else
				Console.WriteLine ("unknown key " + w[1]);
			break;
		case "wait/1":
			if (float.IsNaN (n[0]))
				Console.WriteLine ("not a number of seconds: " + w[1]);
			for (int i = 0; i < Math.Round (n[0] / 0.02f); i++)
				Engine.Frame ();
			break;
		case "hit/2":
			GameObject a = Active (w[1]), b = Active (w[2]);
			if (a != null && b != null)
				Engine.Collide (a, b);
			break;
		case "move/4":
			GameObject o = Active (w[1]);
			if (o != null && n.Skip (1).Any (float.IsNaN))
				Console.WriteLine ("not a position: " + string.Join (" ", w.Skip (2)));
			else if (o != null)
				o.transform.position = new Vector3 (n[1], n[2], n[3]);
			break;
		case "show/1":
			Show (w[1]);
			break;
		case "pref/1":
			Console.WriteLine (PlayerPrefs.HasKey (w[1]) ? w[1] + " = " + PlayerPrefs.GetInt (w[1]) : w[1] + " is not set");
			break;
		default:
			Console.WriteLine ("unknown command: " + line.Trim () + " (press, key, wait, hit, move, show, pref, quit)");
			return true;
		}
		Settle ();
		return !Engine.QuitRequested;
	}

	// A UI button: the public method of the first active component that has it.
	static void Press (string method)
	{
		foreach (GameObject o in Engine.Scene.Where (o => o.activeInHierarchy))
			foreach (MonoBehaviour c in o.GetComponents<MonoBehaviour> ()) {
				MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
				if (m == null)
					continue;
				try {
					m.Invoke (c, null);
				} catch (TargetInvocationException e) {
					Console.WriteLine (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
				}
				return;
			}
		Console.WriteLine ("no active button calls " + method);
	}

	static void Show (string name)
	{
		var found = Engine.Scene.Where (o => o.name == name).ToList ();
		if (found.Count == 0)
			Console.WriteLine ("no object named " + name);
		foreach (GameObject o in found) {
			Transform t = o.transform;
			Text text = o.GetComponent<Text> ();
			Console.WriteLine (name + ": active " + o.activeInHierarchy + ", position " + t.position + ", rotation " + t.rotation.eulerAngles
				+ ", scale " + t.localScale + (text != null ? ", text \"" + text.text + "\"" : ""));
		}
	}
}

public static class Program
{
	public static void Main ()
	{
		Host.Start ();
		string line;
		while ((line = Console.ReadLine ()) != null && Host.Run (line)) {
		}
	}
}
