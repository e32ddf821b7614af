// Stand-in of the Unity engine: only the members that src/ calls, plus the Engine class through
// which the host program plays the engine's part (scenes, resources, frames). Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661
namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static implicit operator bool (Object o) { return o != null; }

		/// <summary>
		/// worldPositionStays is ignored and the copy keeps its local position under the new
		/// parent, unlike Unity, which keeps the world position when it is true; only a GameObject
		/// can be copied here.
		/// </summary>
		public static T Instantiate<T> (T original, Transform parent, bool worldPositionStays) where T : Object
		{
			var map = new Dictionary<Object, Object> ();
			GameObject copy = Engine.Copy ((GameObject)(Object)original, map);
			foreach (Component c in map.Values.OfType<Component> ())
				for (Type t = c.GetType (); t != null; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue (c, Engine.Remap (f.GetValue (c), map));
			copy.transform.parent = parent;
			Engine.Activate (copy);
			return (T)(Object)copy;
		}

		public static void Destroy (Object obj)
		{
			// Destruction is immediate and calls no OnDestroy, and only a GameObject is accepted,
			// unlike Unity, which destroys after the current Update loop and also takes
			// components.
			GameObject go = (GameObject)obj;
			go.transform.parent = null;
			Engine.roots.Remove (go);
			Engine.Kill (go);
			Engine.StopInactive ();
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).keep = true;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return Engine.Active ().SelectMany (go => go.components).OfType<T> ().FirstOrDefault ();
		}

		public static Object FindObjectOfType (Type type)
		{
			return Engine.Active ().SelectMany (go => go.components).FirstOrDefault (type.IsInstanceOfType);
		}

		internal Object Clone () { return (Object)MemberwiseClone (); }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool keep;
		bool active = true;
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			// Every object gets a RectTransform, unlike Unity's plain Transform, and joins the
			// scene only while one loads, unlike Unity, where each new object joins the active
			// scene.
			transform = AddComponent<RectTransform> ();
			if (Engine.loading)
				Engine.roots.Add (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			// No Awake or OnEnable runs here, unlike Unity on an active object; they come only
			// from Engine.Activate.
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T[] GetComponentsInChildren<T> () { return Engine.Active (this).SelectMany (go => go.components).OfType<T> ().ToArray (); }

		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type); }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent ? transform.parent.gameObject.activeInHierarchy : Engine.roots.Contains (this)); }
		}

		public void SetActive (bool value)
		{
			if (active == value)
				return;
			// Deactivating stops the coroutines under it but calls no OnDisable, unlike Unity.
			active = value;
			if (value)
				Engine.Activate (this);
			else
				Engine.StopInactive ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t; t = t.parent)
				foreach (T c in t.gameObject.components.OfType<T> ())
					return c;
			return default (T);
		}

		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T> (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			var c = new Coroutine { routine = routine, owner = this };
			c.Step ();
			if (!c.done)
				Engine.running.Add (c);
			return c;
		}

		internal void Call (string method)
		{
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try {
				m?.Invoke (this, null);
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException);
			}
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform)
					parentTransform.children.Remove (this);
				else
					Engine.roots.Remove (gameObject);
				// localPosition is kept, unlike Unity, whose parent setter keeps the world
				// position, and a null parent does not make the object a root as it does in Unity.
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public Vector3 position {
			get { return parent ? parent.position + localPosition : localPosition; }
			set { localPosition = parent ? value - parent.position : value; }
		}

		public IEnumerator GetEnumerator () { return children.GetEnumerator (); }

		public int GetSiblingIndex () { return parent ? parent.children.IndexOf (this) : Engine.roots.IndexOf (gameObject); }
	}

	public class RectTransform : Transform
	{
		public Rect rect;
	}

	public struct Rect
	{
		public float width, height;
		/// <summary>
		/// x and y are dropped, unlike Unity's Rect, which keeps them.
		/// </summary>
		public Rect (float x, float y, float width, float height) { this.width = width; this.height = height; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 down { get { return new Vector2 (0, -1); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y); } }
		public Vector2 normalized { get { float m = magnitude; return m > 0 ? new Vector2 (x / m, y / m) : zero; } }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public override string ToString () { return string.Format ("({0:0.###},{1:0.###})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString () { return string.Format ("({0:0.###},{1:0.###},{2:0.###})", x, y, z); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public static float Clamp01 (float value) { return Math.Clamp (value, 0f, 1f); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01 (t); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
		internal static int frameCount;
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine ("log: " + message); }
	}

	public static class Resources
	{
		public static T Load<T> (string path) where T : Object
		{
			Engine.resources.TryGetValue (path, out Object o);
			return o as T;
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type type) { }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>A running coroutine: stepped once a frame, after the Updates, while its wait holds it back.</summary>
	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal bool done;
		object wait;
		float until;

		internal bool Ready {
			get { return wait is Coroutine c ? c.done : wait is WWW w ? w.isDone : Time.time >= until; }
		}

		internal void Step ()
		{
			try {
				done = !routine.MoveNext ();
			} catch (Exception e) {
				Console.WriteLine (e);
				done = true;
			}
			wait = done ? null : routine.Current;
			until = wait is WaitForSeconds s ? Time.time + s.seconds : 0;
		}
	}

	public class AudioClip : Object { }

	public class Sprite : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, isPlaying;
		public float volume = 1;
		bool muted;

		public bool mute {
			get { return muted; }
			set {
				if (muted != value)
					Console.WriteLine ("sound: " + clip?.name + (value ? " muted" : " unmuted"));
				muted = value;
			}
		}

		public void Play ()
		{
			isPlaying = true;
			Console.WriteLine ("sound: " + clip.name + ", volume " + volume + (loop ? ", looping" : "") + (mute ? ", muted" : ""));
		}

		public void Stop ()
		{
			isPlaying = false;
			Console.WriteLine ("sound: " + clip.name + " stopped");
		}

		public void PlayOneShot (AudioClip clip, float volumeScale = 1)
		{
			Console.WriteLine ("sound: " + clip.name + ", volume " + volume * volumeScale + (mute ? ", muted" : ""));
		}
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1;
		public bool interactable = true, blocksRaycasts = true;
	}

	public struct AnimatorStateInfo { }

	public class StateMachineBehaviour : Object
	{
		public virtual void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class Animator : Behaviour
	{
		/// <summary>The parameters set on it, in order: a bool's value, or "set" for a trigger.</summary>
		public readonly Dictionary<string, string> parameters = new Dictionary<string, string> ();
		/// <summary>The StateMachineBehaviours of its state, given by the host.</summary>
		public readonly List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour> ();

		public void SetBool (string name, bool value) { parameters [name] = value.ToString (); }

		public void SetTrigger (string name) { parameters [name] = "set"; }

		/// <summary>The host's word that the current state ends.</summary>
		public void ExitState ()
		{
			foreach (StateMachineBehaviour b in behaviours)
				b.OnStateExit (this, new AnimatorStateInfo (), 0);
		}
	}

	/// <summary>What the host drives: scenes and resources it registers, the frames it runs.</summary>
	public static class Engine
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object> ();
		/// <summary>The scene's root objects, those kept by DontDestroyOnLoad first.</summary>
		public static readonly List<GameObject> roots = new List<GameObject> ();
		/// <summary>Seconds of a frame before timeScale.</summary>
		public static float step = 1 / 30f;
		internal static readonly List<Coroutine> running = new List<Coroutine> ();
		internal static bool loading;
		internal static string pending;

		/// <summary>Drops every object and coroutine and starts time again, as a new run of the program.</summary>
		public static void Reset ()
		{
			foreach (GameObject go in roots.ToArray ())
				Object.Destroy (go);
			running.Clear ();
			pending = null;
			Time.time = 0;
			Time.timeScale = 1;
		}

		/// <summary>A scene asked for last frame loads first; then Start, Update and the coroutines.</summary>
		public static void Frame ()
		{
			if (pending != null)
				Load ();
			Time.frameCount++;
			// Every frame lasts the same fixed step, unlike Unity's measured frame times.
			Time.unscaledDeltaTime = step;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			MonoBehaviour[] behaviours = Active ().SelectMany (go => go.components).OfType<MonoBehaviour> ().ToArray ();
			foreach (MonoBehaviour b in behaviours)
				if (!b.started && b.enabled && b && b.gameObject.activeInHierarchy) {
					b.started = true;
					b.Call ("Start");
				}
			foreach (MonoBehaviour b in behaviours)
				if (b.started && b.enabled && b && b.gameObject.activeInHierarchy)
					b.Call ("Update");
			foreach (Coroutine c in running.ToArray ())
				if (!c.done && c.Ready)
					c.Step ();
			running.RemoveAll (c => c.done);
		}

		static void Load ()
		{
			string name = pending;
			pending = null;
			foreach (GameObject go in roots.Where (go => !go.keep).ToArray ())
				Object.Destroy (go);
			int first = roots.Count;
			loading = true;
			scenes [name] ();
			loading = false;
			Console.WriteLine ("scene: " + name);
			foreach (GameObject go in roots.Skip (first).ToArray ())
				Activate (go);
		}

		/// <summary>The active objects under root (or the whole scene), depth first in order.</summary>
		public static IEnumerable<GameObject> Active (GameObject root = null)
		{
			if (root == null)
				return roots.ToArray ().SelectMany (go => Active (go));
			if (!root.activeSelf)
				return Enumerable.Empty<GameObject> ();
			return new [] { root }.Concat (root.transform.children.ToArray ().SelectMany (t => Active (t.gameObject)));
		}

		/// <summary>Awake (first time only) and OnEnable, object by object, once it is active in the scene.</summary>
		internal static void Activate (GameObject go)
		{
			if (loading || !go.activeInHierarchy)
				return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour> ().ToArray ()) {
				if (!b.awoken) {
					b.awoken = true;
					b.Call ("Awake");
				}
				if (b.enabled && go.activeInHierarchy)
					b.Call ("OnEnable");
			}
			foreach (Transform child in go.transform.children.ToArray ())
				Activate (child.gameObject);
		}

		internal static void StopInactive ()
		{
			running.RemoveAll (c => !c.owner || !c.owner.gameObject.activeInHierarchy);
		}

		internal static void Kill (GameObject go)
		{
			go.destroyed = true;
			go.components.ForEach (c => c.destroyed = true);
			go.transform.children.ForEach (t => Kill (t.gameObject));
		}

		internal static GameObject Copy (GameObject original, Dictionary<Object, Object> map)
		{
			var go = (GameObject)original.Clone ();
			map [original] = go;
			go.components = original.components.Select (c => (Component)(map [c] = c.Clone ())).ToList ();
			go.transform = (Transform)map [original.transform];
			go.transform.children = new List<Transform> ();
			foreach (Transform child in original.transform.children)
				Copy (child.gameObject, map).transform.parent = go.transform;
			return go;
		}

		internal static object Remap (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue (o, out Object copy) ? copy : o;
			if (value is Object [] array) {
				var copies = (Object [])array.Clone ();
				for (int i = 0; i < array.Length; i++)
					copies [i] = (Object)Remap (array [i], map);
				return copies;
			}
			return value;
		}
	}
}
