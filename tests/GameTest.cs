/*
 * Gives every game test the same clean starting point and a way to look inside the game. The
 * constructor wipes the engine and routes Console into a buffer, so each test sees only its own
 * printed lines. The helpers start a scene and run the clock, then read objects, texts, coins and
 * the active scene back.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine and empty PlayerPrefs, builds the scenes with the example's
/// builders and reads what the game printed.
/// </summary>
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter ();

	protected GameTest ()
	{
		Engine.Reset ();
		Console.SetOut (output);
		// Engine.Reset leaves these static fields alone, so they are set back here; without this,
		// one test's train or language choice would carry into the next.
		GlobalVariables.i_CurrentTrainSelected = 0;
		languageSetup.CurrentlangIndex = 0;
	}

	protected static void Open (string scene, float seconds)
	{
		Scenes.Start (scene);
		Wait (seconds);
	}

	protected static void Wait (float seconds)
	{
		Engine.Advance (seconds);
	}

	protected string Output {
		get { return output.ToString (); }
	}

	protected int Count (string line)
	{
		// Trim also drops a trailing carriage return, so a line counts only when its whole text
		// matches.
		return Output.Split ('\n').Count (l => l.Trim () == line);
	}

	protected static GameObject Obj (string name)
	{
		// Inactive objects are searched too, so hidden pages can be found; First throws, failing
		// the test, when no object has the name.
		return UnityEngine.Object.FindObjectsOfType<Transform> (true).First (t => t.gameObject.name == name).gameObject;
	}

	protected static string Text (string name)
	{
		return Obj (name).GetComponent<Text> ().text;
	}

	protected static int Coins {
		get { return PlayerPrefs.GetInt (GlobalVariables.sTotalCoinsAvaliable); }
	}

	protected static string Scene {
		get { return SceneManager.GetActiveScene ().name; }
	}

	protected static void Pay ()
	{
		AppStore.paid = true;
	}
}
