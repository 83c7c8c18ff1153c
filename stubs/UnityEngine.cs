// Stand-in for the Unity engine's object model: Unity is not rebuilt here. It holds only what the
// game's scripts call, run with Unity's life cycle (Awake and OnEnable when a component becomes
// active, Start before its first frame, Update each frame, OnDisable), Invoke, coroutines, and a
// clock that the host advances frame by frame (Engine.Advance). Scenes are built by builders that
// the host registers (Engine.RegisterScene); a load destroys what DontDestroyOnLoad did not keep.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>The stand-in's own controls, used by the host and the tests only.</summary>
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly List<Scheduled> scheduled = new List<Scheduled> ();
		internal static double now;
		internal static string activeScene = "";
		internal static bool building;

		public static bool QuitRequested { get; internal set; }

		class Scheduled
		{
			public MonoBehaviour owner;
			public double due;
			public Action run;
			public bool coroutine;
		}

		public static void RegisterScene (string name, Action builder)
		{
			scenes [name] = builder;
		}

		/// <summary>
		/// Runs a builder, holding back Awake and OnEnable until it has set the objects' fields, as a
		/// scene file's values are in place before its scripts wake.
		/// </summary>
		public static void Build (Action builder)
		{
			int first = objects.Count;
			building = true;
			try {
				builder ();
			} finally {
				building = false;
			}
			foreach (GameObject go in objects.Skip (first).ToList ())
				if (go.transform.parent == null && go.activeSelf)
					go.Propagate (true);
		}

		internal static void LoadScene (string name)
		{
			Action builder;
			if (!scenes.TryGetValue (name, out builder))
				throw new ArgumentException ("Scene '" + name + "' is not registered");
			Console.WriteLine ("[scene] " + name + " loaded");
			foreach (GameObject go in objects.ToList ())
				if (go.transform.parent == null && !go.kept)
					Object.Destroy (go);
			activeScene = name;
			Build (builder);
		}

		/// <summary>Advances the clock frame by frame, running what falls due.</summary>
		public static void Advance (float seconds)
		{
			int frames = (int)Math.Ceiling (seconds / FrameTime - 1e-4);
			for (int i = 0; i < frames && !QuitRequested; i++)
				Frame ();
		}

		static void Frame ()
		{
			now += FrameTime;
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.started && b.isActiveAndEnabled) {
					b.started = true;
					b.Call ("Start");
				}
			foreach (MonoBehaviour b in Behaviours ())
				if (b.started && b.isActiveAndEnabled)
					b.Call ("Update");
			foreach (Scheduled s in scheduled.Where (s => s.due <= now + 1e-6).ToList ())
				if (scheduled.Remove (s) && s.owner)
					s.run ();
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.SelectMany (go => go.components).OfType<MonoBehaviour> ().ToList ();
		}

		internal static void Schedule (MonoBehaviour owner, float delay, Action run, bool coroutine)
		{
			scheduled.Add (new Scheduled { owner = owner, due = now + delay, run = run, coroutine = coroutine });
		}

		internal static void Unschedule (MonoBehaviour owner, bool coroutinesOnly)
		{
			scheduled.RemoveAll (s => s.owner == owner && (s.coroutine || !coroutinesOnly));
		}

		internal static void Step (MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext () || !owner || !owner.gameObject.activeInHierarchy)
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Schedule (owner, wait != null ? wait.seconds : 0, () => Step (owner, routine), true);
		}

		internal static MethodInfo FindMethod (Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault (x => x.Name == name);
				if (m != null)
					return m;
			}
			return null;
		}

		/// <summary>Destroys every object and clears the clock, the scenes, PlayerPrefs and the stand-ins' state.</summary>
		public static void Reset ()
		{
			foreach (GameObject go in objects.ToList ())
				if (go.transform.parent == null)
					Object.Destroy (go);
			scheduled.Clear ();
			scenes.Clear ();
			now = 0;
			activeScene = "";
			QuitRequested = false;
			PlayerPrefs.DeleteAll ();
			AudioListener.volume = 1;
			AppStore.paid = false;
			GameServices.Reset ();
		}
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// The object is destroyed at once in this stub, with OnDisable run immediately; Unity
		/// destroys at the end of the current frame. A Transform is removed here too, where Unity
		/// refuses to destroy one.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (!obj)
				return;
			GameObject go = obj as GameObject;
			if (go == null) {
				Component c = (Component)obj;
				if (c.gameObject.activeInHierarchy)
					c.OnDeactivated ();
				c.Discard ();
				c.gameObject.components.Remove (c);
				return;
			}
			foreach (Transform child in go.transform.children.ToList ())
				Destroy (child.gameObject);
			bool wasActive = go.activeInHierarchy;
			go.destroyed = true;
			if (wasActive)
				go.Propagate (false);
			foreach (Component c in go.components)
				c.Discard ();
			Engine.objects.Remove (go);
			if (go.transform.parent != null)
				go.transform.parent.children.Remove (go.transform);
		}

		/// <summary>
		/// This stub walks up to the root and keeps it; Unity keeps only root objects and logs a
		/// warning when given a child.
		/// </summary>
		public static void DontDestroyOnLoad (Object target)
		{
			Transform t = target is GameObject ? ((GameObject)target).transform : ((Component)target).transform;
			while (t.parent != null)
				t = t.parent;
			t.gameObject.kept = true;
		}

		public static T[] FindObjectsOfType<T> (bool includeInactive = false) where T : Component
		{
			return Engine.objects.Where (go => includeInactive || go.activeInHierarchy)
				.SelectMany (go => go.components).OfType<T> ().ToArray ();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (value == activeSelf)
				return;
			bool before = activeInHierarchy;
			activeSelf = value;
			if (before != activeInHierarchy)
				Propagate (!before);
		}

		internal void Propagate (bool active)
		{
			foreach (Component c in components.ToList ())
				if (activeInHierarchy == active) {
					if (active)
						c.OnActivated ();
					else
						c.OnDeactivated ();
				}
			foreach (Transform child in transform.children.ToList ())
				if (child.gameObject.activeSelf && activeInHierarchy == active)
					child.gameObject.Propagate (active);
		}

		public Component AddComponent (Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (GetComponent (r.requiredType) == null)
					AddComponent (r.requiredType);
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (!Engine.building && activeInHierarchy)
				c.OnActivated ();
			return c;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault (c => type.IsInstanceOfType (c));
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent (typeof (T));
		}

		/// <summary>
		/// Only whole names are matched in this stub; Unity also accepts a slash-separated path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (go => go.name == name && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		internal virtual void OnActivated ()
		{
		}

		internal virtual void OnDeactivated ()
		{
		}

		internal virtual void Discard ()
		{
			destroyed = true;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform _parent;
		public Vector3 localPosition;
		public Quaternion localRotation;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting the parent keeps the world position, as Unity does by default.</summary>
		public Transform parent {
			get { return _parent; }
			set {
				Vector3 world = position;
				if (_parent != null)
					_parent.children.Remove (this);
				_parent = value;
				if (value != null)
					value.children.Add (this);
				position = world;
			}
		}

		/// <summary>World position; the stand-in offsets by the parents' positions only.</summary>
		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value.x, value.y, value.z); }
		}
	}

	public class RectTransform : Transform
	{
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled {
			get { return _enabled; }
			set {
				if (_enabled == value)
					return;
				_enabled = value;
				if (gameObject != null && gameObject.activeInHierarchy)
					EnabledChanged ();
			}
		}

		public bool isActiveAndEnabled {
			get { return _enabled && !destroyed && gameObject.activeInHierarchy; }
		}

		internal virtual void EnabledChanged ()
		{
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		bool live;

		internal override void OnActivated ()
		{
			if (!awoken) {
				awoken = true;
				Call ("Awake");
			}
			EnabledChanged ();
		}

		internal override void OnDeactivated ()
		{
			if (live) {
				live = false;
				Call ("OnDisable");
			}
			Engine.Unschedule (this, true);
		}

		internal override void EnabledChanged ()
		{
			bool on = awoken && isActiveAndEnabled;
			if (on == live)
				return;
			live = on;
			Call (on ? "OnEnable" : "OnDisable");
		}

		internal override void Discard ()
		{
			base.Discard ();
			Engine.Unschedule (this, false);
		}

		public void Invoke (string methodName, float time)
		{
			Engine.Schedule (this, time, () => {
				if (!Call (methodName))
					Debug.Log ("Trying to Invoke method: " + GetType ().Name + "." + methodName + " couldn't be called.");
			}, false);
		}

		public void StartCoroutine (string methodName)
		{
			// The routine's first step runs at once here even on an inactive object, and a name
			// that is not found throws a NullReferenceException; in both cases Unity logs an error
			// and starts nothing.
			Engine.Step (this, (IEnumerator)Engine.FindMethod (GetType (), methodName).Invoke (this, null));
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}

		/// <summary>Calls a method of this script by name, as Unity's messages do; false when there is none.</summary>
		internal bool Call (string methodName, params object[] args)
		{
			MethodInfo m = Engine.FindMethod (GetType (), methodName);
			if (m == null)
				return false;
			try {
				m.Invoke (this, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
			return true;
		}
	}
}
