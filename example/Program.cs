using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: a console host doing Unity's part. It builds the scenes, then reads a command a line
/// from standard input (see README): "Type.Method [argument]" calls that public method on the
/// scene's script as a Button's On Click entry does, or sets that public static field;
/// "wait SECONDS" advances the clock; "texts" and "prefs" print the active Texts and PlayerPrefs.
/// One frame runs before each command, so a loaded scene's scripts start before it reaches them.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Scenes.Start ();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine ()) != null) {
			line = line.Trim ();
			if (line.Length == 0 || line.StartsWith ("#"))
				continue;
			Console.WriteLine ("> " + line);
			try {
				Engine.Advance (Engine.FrameTime);
				Run (line);
			} catch (Exception e) {
				Console.WriteLine ("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
			}
		}
	}

	static void Run (string line)
	{
		string[] words = line.Split (new[] { ' ' }, 2);
		string argument = words.Length > 1 ? words [1] : null;
		if (words [0] == "wait") {
			Engine.Advance (float.Parse (argument, CultureInfo.InvariantCulture));
		} else if (words [0] == "texts") {
			foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text> ().Where (t => t.enabled))
				Console.WriteLine (text.gameObject.name + ": " + text.text);
		} else if (words [0] == "prefs") {
			foreach (string entry in PlayerPrefs.Entries ())
				Console.WriteLine (entry);
		} else {
			Call (words [0], argument);
		}
	}

	static void Call (string name, string argument)
	{
		int dot = name.IndexOf ('.');
		Type type = dot < 0 ? null : typeof (MenuPageHandler).Assembly.GetType (name.Substring (0, dot));
		if (type == null)
			throw new ArgumentException ("unknown command " + name);
		string member = name.Substring (dot + 1);
		FieldInfo field = type.GetField (member, BindingFlags.Public | BindingFlags.Static);
		if (field != null) {
			field.SetValue (null, Parse (argument, field.FieldType));
			return;
		}
		MonoBehaviour script = UnityEngine.Object.FindObjectsOfType<MonoBehaviour> (true).FirstOrDefault (s => s.GetType () == type);
		if (script == null)
			throw new ArgumentException ("no " + type.Name + " in scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name);
		MethodInfo method = type.GetMethod (member, BindingFlags.Public | BindingFlags.Instance);
		if (method == null)
			throw new ArgumentException (type.Name + " has no public method " + member);
		object[] args = method.GetParameters ().Select (p => p.Position == 0 ? Parse (argument, p.ParameterType) : p.DefaultValue).ToArray ();
		method.Invoke (script, args);
	}

	static object Parse (string text, Type type)
	{
		if (type.IsEnum)
			return Enum.Parse (type, text);
		return Convert.ChangeType (text, type, CultureInfo.InvariantCulture);
	}
}
