// Stand-in for the rest of the Unity engine that the game's scripts call: values, PlayerPrefs (in
// memory), Debug, Random, Time, Application, scene management, particles, audio and the
// attributes. Nothing is drawn or heard; URL opens, quitting and scene loads print a line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public override string ToString ()
		{
			return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	/// <summary>A rotation, kept by the stand-in as its Euler angles.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		/// <summary>
		/// Only the three angles are kept in this stub, each wrapped into 0 up to 360 (-90 becomes
		/// 270); Unity's Quaternion holds four components x, y, z and w.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3 (Wrap (x), Wrap (y), Wrap (z)) };
		}

		static float Wrap (float angle)
		{
			return (angle % 360 + 360) % 360;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1); } }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary in this stub, so nothing outlasts the process; Unity
		/// writes PlayerPrefs to disk.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static int GetInt (string key, int defaultValue = 0) { object v; return values.TryGetValue (key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static string GetString (string key, string defaultValue = "") { object v; return values.TryGetValue (key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString (string key, string value) { values [key] = value; }
		public static void DeleteAll () { values.Clear (); }

		/// <summary>Stand-in only: every key with its value, for the host's "prefs" command.</summary>
		public static IEnumerable<string> Entries ()
		{
			return values.OrderBy (v => v.Key, StringComparer.Ordinal).Select (v => v.Key + " = " + v.Value);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		/// <summary>An int from min up to, not including, max.</summary>
		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Both values follow the host's fixed 1/30 s frames in this stub; in Unity they follow the
		/// real clock, and deltaTime varies from frame to frame.
		/// </summary>
		public static float time { get { return (float)Engine.now; } }
		public static float deltaTime { get { return Engine.FrameTime; } }
	}

	public static class Application
	{
		public static string productName = "Train Game";

		public static void LoadLevel (string name)
		{
			SceneManagement.SceneManager.LoadScene (name);
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("[url] " + url);
		}

		public static void Quit ()
		{
			Console.WriteLine ("[app] quit");
			Engine.QuitRequested = true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type requiredType;

		public RequireComponent (Type requiredType)
		{
			this.requiredType = requiredType;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class Sprite : Object
	{
	}

	public class Canvas : Behaviour
	{
	}

	/// <summary>Plays when its object becomes active and stays alive for its duration.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 1;
		float startTime;

		internal override void OnActivated ()
		{
			startTime = Time.time;
		}

		/// <summary>
		/// Alive here only until duration seconds after the object last became active, or while a
		/// child's system is alive; Unity instead asks whether any particles remain or are still
		/// being emitted.
		/// </summary>
		public bool IsAlive (bool withChildren = true)
		{
			return Time.time < startTime + duration || withChildren && transform.children
				.Select (c => c.GetComponent<ParticleSystem> ()).Any (p => p != null && p.IsAlive (true));
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static void LoadScene (string sceneName)
		{
			Engine.LoadScene (sceneName);
		}

		public static Scene GetActiveScene ()
		{
			return new Scene { name = Engine.activeScene };
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
	}
}
