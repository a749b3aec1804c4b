using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Plays the game through the example's host, as a player types commands.</summary>
static class Play
{
	static StringWriter output;

	/// <summary>A fresh start in Menu1, then the commands; returns what was printed.</summary>
	public static string Start (params string[] commands)
	{
		output = new StringWriter ();
		Console.SetOut (output);
		Host.Start ();
		return Run (commands);
	}

	/// <summary>Runs the commands; returns what they printed.</summary>
	public static string Run (params string[] commands)
	{
		output.GetStringBuilder ().Clear ();
		foreach (string command in commands)
			Host.Run (command);
		return output.ToString ();
	}

	/// <summary>Level n past its intro, with the controls shown.</summary>
	public static void Level (int n)
	{
		Start ();
		PlayerPrefs.SetInt ("TotalLevelsUnlocked", n);
		Run ("press MenuPlay", "press Level" + n, "press SwitchOptimus", "wait 2.1");
	}

	public static string Scene { get { return SceneManager.GetActiveScene ().name; } }

	public static Transform Of (string name) { return GameObject.Find (name).transform; }

	/// <summary>Every object of the scene so named, active or not, oldest first.</summary>
	public static List<GameObject> All (string name) { return Engine.Scene.Where (o => o.name == name).ToList (); }

	public static void Near (Vector3 expected, Vector3 actual, float tolerance = 0.01f)
	{
		Assert.True (Vector3.Distance (expected, actual) < tolerance, "expected " + expected + ", was " + actual);
	}
}
