// Stand-in for the Unity engine, which cannot run here: only the members the game's scripts call,
// plus Engine, through which the player program loads scenes, runs frames and marks prefabs.
// Messages (Awake, Start, Update, ...) are found by name, any visibility, most-derived declaration.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName;
		public virtual string name { get { return objName; } set { objName = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static T FindObjectOfType<T>() where T : Component
		{
			return Engine.Behaviours<T>().FirstOrDefault();
		}

		public static GameObject Instantiate(GameObject original)
		{
			return Engine.Copy(original);
		}

		public static void Destroy(Object obj, float seconds = 0f)
		{
			Engine.destroyTimers.Add(new KeyValuePair<Object, float>(obj, seconds));
		}

		/// <summary>
		/// Only a GameObject can be passed here, as the cast throws for a component, whereas Unity
		/// also accepts a component and keeps its object.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			((GameObject)obj).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal bool kept, prefab;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Refresh(this);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			c.gameObject = this;
			components.Add(c);
			Engine.Refresh(this);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Every component is tried and a missing receiver is silently skipped, whereas Unity calls
		/// only scripts and by default reports a message no one receives.
		/// </summary>
		public void SendMessage(string method, object arg)
		{
			foreach (Component c in components.ToArray())
				Engine.Send(c, method, arg);
		}

		/// <summary>
		/// Matches the bare name only, whereas Unity's GameObject.Find also takes a path with
		/// slashes.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, on, started;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; Engine.Refresh(gameObject); } }
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Console.WriteLine(message); }

		public void Invoke(string method, float time) { InvokeRepeating(method, time, 0f); }

		public void InvokeRepeating(string method, float time, float repeatRate)
		{
			Engine.timers.Add(new Engine.Timer { owner = this, method = method, wait = time, rate = repeatRate });
		}

		public void CancelInvoke() { CancelInvoke(null); }

		public void CancelInvoke(string method)
		{
			foreach (Engine.Timer t in Engine.timers)
				if (t.owner == this && (method == null || t.method == method))
					t.cancelled = true;
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Timer t = new Engine.Timer { owner = this, routine = routine };
			if (Engine.Resume(t))
				Engine.timers.Add(t);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 forward;
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }

		/// <summary>
		/// Only parent positions add up; rotation and scale play no part, unlike Unity, where both
		/// do.
		/// </summary>
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 world = position;
			if (parent != null)
				parent.children.Remove(this);
			parent = newParent;
			if (newParent != null)
				newParent.children.Add(this);
			if (worldPositionStays)
				position = world;
			Engine.Refresh(gameObject);
		}

		/// <summary>
		/// Only stores a direction in forward, whereas Unity rotates the transform.
		/// </summary>
		public void LookAt(Transform target)
		{
			forward = (target.position - position).normalized;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 0f ? this * (1f / magnitude) : this; } }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color white { get { return new Color { r = 1f, g = 1f, b = 1f, a = 1f }; } }
	}

	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime;
		public static float timeScale = 1f;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Mathf
	{
		public static float Round(float f) { return (float)Math.Round(f); }
	}

	/// <summary>In memory: nothing is kept once the player ends.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application
	{
		public static string bundleIdentifier = "com.Company.ProductName";
		/// <summary>Set by Quit; the player ends when it is.</summary>
		public static bool isQuitting;
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		/// <summary>
		/// An unknown name gives index -1, which leaves nothing pending, whereas Unity reports that
		/// the level cannot be loaded.
		/// </summary>
		public static void LoadLevel(string name) { LoadLevel(Engine.sceneNames.IndexOf(name)); }
		public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }

		/// <summary>
		/// Only raises the flag that stops the player loop, whereas Unity shuts the application
		/// down.
		/// </summary>
		public static void Quit()
		{
			foreach (MonoBehaviour b in Engine.Behaviours<MonoBehaviour>())
				Engine.Send(b, "OnApplicationQuit");
			isQuitting = true;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public void Play() { isPlaying = true; Console.WriteLine("Audio plays " + clip.name); }
		public void Stop() { isPlaying = false; Console.WriteLine("Audio stops"); }
		public void PlayOneShot(AudioClip oneShot, float volume) { Console.WriteLine("Audio plays once " + oneShot.name); }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public class MeshRenderer : Component
	{
		public Material material;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	/// <summary>
	/// The engine's part that the player program drives: scene builders in build order, frames,
	/// prefabs and copies.
	/// </summary>
	public static class Engine
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float wait, rate;
			public bool cancelled;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static readonly List<KeyValuePair<Object, float>> destroyTimers = new List<KeyValuePair<Object, float>>();
		internal static readonly List<string> sceneNames = new List<string>();
		static readonly List<Action> builders = new List<Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static int loadedLevel = -1, pendingLevel = -1;
		static bool building;

		/// <summary>Registers a scene builder; the first registered is build index 0.</summary>
		public static void AddScene(string name, Action build)
		{
			sceneNames.Add(name);
			builders.Add(build);
		}

		/// <summary>Root objects in creation order, for the player's screen listing.</summary>
		public static IEnumerable<GameObject> Roots { get { return objects.Where(o => o.transform.parent == null).ToArray(); } }
		public static IEnumerable<GameObject> Children(GameObject go) { return go.transform.children.Select(t => t.gameObject).ToArray(); }

		/// <summary>Takes a built object out of the scene: never woken, found or updated, only copied.</summary>
		public static void MakePrefab(GameObject go)
		{
			go.prefab = true;
			objects.Remove(go);
			foreach (GameObject child in Children(go))
				MakePrefab(child);
		}

		internal static IEnumerable<T> Behaviours<T>() where T : Component
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		/// <summary>Calls the named method, any visibility, as declared lowest in the class chain.</summary>
		public static bool Send(object target, string method, params object[] args)
		{
			string key = target.GetType().FullName + "." + method + "/" + args.Length;
			MethodInfo found;
			if (!methods.TryGetValue(key, out found))
			{
				for (Type t = target.GetType(); t != null && found == null; t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
				methods[key] = found;
			}
			if (found == null)
				return false;
			try
			{
				found.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		/// <summary>Brings the object's behaviours and its children's in line with their active state.</summary>
		internal static void Refresh(GameObject go)
		{
			if (building || go.prefab || go.destroyed)
				return;
			Wake(go);
			foreach (GameObject child in Children(go))
				Refresh(child);
		}

		static void Wake(GameObject go)
		{
			bool active = go.activeInHierarchy;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
			{
				if (active && !b.awoken)
				{
					b.awoken = true;
					Send(b, "Awake");
				}
				bool on = active && b.enabled && !b.destroyed;
				if (on != b.on)
				{
					b.on = on;
					Send(b, on ? "OnEnable" : "OnDisable");
				}
			}
		}

		internal static GameObject Copy(GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(original, map, null);
			foreach (KeyValuePair<object, object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToArray())
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(pair.Value, MapValue(f.GetValue(pair.Key), map));
			Refresh(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject original, Dictionary<object, object> map, Transform parent)
		{
			GameObject go = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag, activeSelf = original.activeSelf };
			go.prefab = true; // not woken until the whole copy is done
			map[original] = go;
			map[original.transform] = go.transform;
			go.transform.localPosition = original.transform.localPosition;
			if (parent != null)
				go.transform.SetParent(parent, false);
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				Component k = (Component)Activator.CreateInstance(c.GetType(), true);
				k.gameObject = go;
				go.components.Add(k);
				map[c] = k;
			}
			foreach (GameObject child in Children(original))
				CopyTree(child, map, go.transform);
			go.prefab = false;
			return go;
		}

		static object MapValue(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value is Object && map.TryGetValue(value, out mapped))
				return mapped;
			Array array = value as Array;
			if (array == null || array.GetType().GetElementType().IsValueType)
				return value;
			array = (Array)array.Clone();
			for (int i = 0; i < array.Length; i++)
				array.SetValue(MapValue(array.GetValue(i), map), i);
			return array;
		}

		/// <summary>Runs a coroutine to its next yield; false once it has ended.</summary>
		internal static bool Resume(Timer t)
		{
			if (!t.routine.MoveNext())
				return false;
			WaitForSeconds w = t.routine.Current as WaitForSeconds;
			t.wait = w == null ? 0f : w.seconds;
			return true;
		}

		/// <summary>
		/// One frame: a pending scene load, Start for new behaviours, FixedUpdate, Update, then
		/// Invoke, coroutine and Destroy timers on scaled time, then the frame's destroys.
		/// </summary>
		public static void Step(float seconds)
		{
			if (pendingLevel >= 0)
				Load();
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			foreach (MonoBehaviour b in Behaviours<MonoBehaviour>().Where(b => b.on && !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			// FixedUpdate runs once per Step on the frame's scaled time, whereas Unity runs it on
			// fixedDeltaTime, zero or more times a frame.
			foreach (string message in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour b in Behaviours<MonoBehaviour>().Where(b => b.on && b.started))
					Send(b, message);
			foreach (Timer t in timers.ToArray())
			{
				t.wait -= Time.deltaTime;
				if (t.cancelled || t.owner.destroyed)
					timers.Remove(t);
				else if (t.wait <= 0f && t.routine != null)
				{
					if (!Resume(t))
						timers.Remove(t);
				}
				else if (t.wait <= 0f)
				{
					if (t.rate > 0f)
						t.wait += t.rate;
					else
						timers.Remove(t);
					Send(t.owner, t.method);
				}
			}
			List<Object> doomed = new List<Object>();
			for (int i = 0; i < destroyTimers.Count; i++)
			{
				destroyTimers[i] = new KeyValuePair<Object, float>(destroyTimers[i].Key, destroyTimers[i].Value - Time.deltaTime);
				if (destroyTimers[i].Value <= 0f)
					doomed.Add(destroyTimers[i].Key);
			}
			destroyTimers.RemoveAll(p => doomed.Contains(p.Key));
			// The cast makes destroying a component or asset throw here, whereas Unity destroys
			// those too.
			foreach (Object o in doomed)
				DestroyNow((GameObject)o);
		}

		static void Load()
		{
			foreach (GameObject root in Roots.Where(r => !r.kept))
				DestroyNow(root);
			loadedLevel = pendingLevel;
			pendingLevel = -1;
			building = true;
			builders[loadedLevel]();
			building = false;
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed)
					Wake(go);
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed)
				return;
			foreach (GameObject child in Children(go))
				DestroyNow(child);
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				if (c.on)
				{
					c.on = false;
					Send(c, "OnDisable");
				}
			}
			go.destroyed = true;
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color;
	}

	public class Image : Behaviour
	{
		public float fillAmount;
	}

	/// <summary>
	/// One persistent click call, kept as data so that a copy's call points at the copy: a
	/// GameObject target takes SetActive, a component target the named method.
	/// </summary>
	public class Button : Behaviour
	{
		public bool interactable = true;
		public Object target;
		public string method;
		public object argument;

		public void Click()
		{
			object[] args = argument == null ? new object[0] : new[] { argument };
			if (target is GameObject)
				((GameObject)target).SetActive((bool)argument);
			else if (!Engine.Send(target, method, args))
				throw new MissingMethodException(target.GetType().Name, method);
		}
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
		public static void LoadScene(string name) { Application.LoadLevel(name); }
		public static Scene GetActiveScene() { return new Scene { name = Engine.sceneNames[Engine.loadedLevel] }; }
		public static Scene GetSceneByName(string name) { return new Scene { name = GetActiveScene().name == name ? name : "" }; }
	}
}
