// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.Events): it runs the scripts'
// messages, Invokes, level loads and clicks frame by frame, with no rendering and no sound. Host drives it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj, float t = 0f) { Host.destroys.Add((obj, Time.time + t)); }
		public static void DontDestroyOnLoad(Object target)
		{
			// Keeps the object's whole root, even when called on a child, where Unity applies this
			// only to root objects and warns for a child.
			Transform t = target is Component c ? c.transform : ((GameObject)target).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.kept = true;
		}
		/// <summary>
		/// Only a GameObject clones here; Unity also takes a component, copying its object and
		/// returning the copy's matching component, where this cast throws.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object { return (T)(Object)Host.Clone((GameObject)(Object)original); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T clone = Instantiate(original);
			((GameObject)(Object)clone).transform.position = position;
			return clone;
		}
		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			// Only components are searched, so asking for GameObject finds nothing here, unlike
			// Unity.
			return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = Add(new Transform());
			Host.objects.Add(this);
		}
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; Host.Refresh(this); }
		public T AddComponent<T>() where T : Component, new()
		{
			T component = Add(new T());
			Host.Refresh(this);
			return component;
		}
		internal T Add<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T found) return found;
			return default(T);
		}
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no component has is skipped silently, where Unity by default logs an
			// error that it has no receiver.
			foreach (Component c in components.ToArray()) Host.Call(c, methodName, value);
		}
		public static GameObject Find(string name)
		{
			string[] path = name.Split(new[] { '/' }, 2);
			GameObject go = Host.objects.FirstOrDefault(g => g.name == path[0] && g.activeInHierarchy);
			if (go == null || path.Length == 1) return go;
			Transform child = go.transform.Find(path[1]);
			return child != null && child.gameObject.activeInHierarchy ? child.gameObject : null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		internal bool awoken, started, live;
		bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; Host.Refresh(gameObject); } }
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Host.invokes.Add((this, methodName, Time.time + time)); }
		public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(i => i.target == this && i.method == methodName); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition, localScale = Vector3.one, localEulerAngles;
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				// localPosition is kept, so the world position moves with the new parent, where
				// Unity's setter keeps the world position and changes the local one.
				parentTransform = value;
				if (value != null) value.children.Add(this);
				Host.Refresh(gameObject);
			}
		}
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
				if ((t = t.children.FirstOrDefault(c => c.name == part)) == null) return null;
			return t;
		}
		public void Rotate(Vector3 eulers, Space relativeTo) { localEulerAngles += eulers; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Camera : Behaviour
	{
		public float aspect = 16f / 9f, orthographicSize = 5f;
		public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// Advanced only by Host's frames, so once a frame has run deltaTime is always 0.02 s, not
		/// Unity's measured frame time.
		/// </summary>
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		/// <summary>
		/// One key at a time: a Press is down on the next frame and up on the one after, where
		/// Unity tracks each key's real press and release.
		/// </summary>
		internal static KeyCode pressed, down, up;
		public static bool GetKeyDown(KeyCode key) { return key == down; }
		public static bool GetKeyUp(KeyCode key) { return key == up; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }

	public static class Application
	{
		public static List<string> openedURLs = new List<string>();
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool runInBackground;
		/// <summary>
		/// An unknown name gives -1, so nothing loads and nothing is reported, where Unity logs an
		/// error.
		/// </summary>
		public static void LoadLevel(string name) { Host.pendingLevel = Host.levels.FindIndex(l => l.Key == name); }
		public static void LoadLevel(int index) { Host.pendingLevel = index; }
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
			openedURLs.Add(url);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;
		internal static void Open(string path)
		{
			values.Clear();
			file = path;
			if (path != null && File.Exists(path))
				foreach (string[] pair in File.ReadAllLines(path).Select(l => l.Split('\t'))) values[pair[0]] = int.Parse(pair[1]);
		}
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out int value) ? value : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		/// <summary>
		/// Each change is written to the file at once, where Unity writes preferences to disk only
		/// on Save or when quitting.
		/// </summary>
		public static void SetInt(string key, int value) { values[key] = value; Save(); }
		public static void DeleteAll() { values.Clear(); Save(); }
		public static void Save() { if (file != null) File.WriteAllLines(file, values.Select(v => v.Key + "\t" + v.Value)); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { public Texture2D(int width, int height) { } }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		/// <summary>
		/// Nothing plays, and isPlaying stays true once set, where Unity's turns false when the
		/// clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public enum Space { World, Self }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	// The host's side, not Unity's API: levels in build order, frames, clicks, keys, a fresh start.
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		internal static List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<(Object target, float time)> destroys = new List<(Object, float)>();
		internal static int pendingLevel = -1;
		static bool loading;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		const float step = 0.02f;

		public static void AddLevel(string name, Action build) { levels.Add(new KeyValuePair<string, Action>(name, build)); }

		public static void Reset(string prefsFile = null)
		{
			foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
			invokes.Clear();
			destroys.Clear();
			pendingLevel = -1;
			Time.time = 0;
			Input.pressed = Input.down = Input.up = KeyCode.None;
			PlayerPrefs.Open(prefsFile);
			Application.openedURLs.Clear();
			Screen.SetResolution(1280, 720, true);
			ChartboostSDK.Chartboost.cached.Clear();
			AppsFlyer.events.Clear();
			Firebase.Analytics.FirebaseAnalytics.events.Clear();
			Firebase.Analytics.FirebaseAnalytics.collectionEnabled = false;
			Purchasing.UnityPurchasing.paysForTests = false;
		}

		public static void Run(float seconds)
		{
			for (int i = Math.Max(1, (int)Math.Round(seconds / step)); i > 0; i--) Frame();
		}

		public static bool Click(string name)
		{
			GameObject go = GameObject.Find(name);
			if (go == null) return false;
			Button button = go.GetComponent<Button>();
			if (button != null && button.enabled && button.interactable)
			{
				try { button.onClick.Invoke(); }
				catch (Exception e) { Debug.LogError(e); }
			}
			// Sent to the clicked object whatever it has, where Unity sends OnMouseUpAsButton only
			// to objects with a collider under the pointer.
			go.SendMessage("OnMouseUpAsButton");
			return true;
		}

		public static void Press(KeyCode key) { Input.pressed = key; }

		static void Frame()
		{
			Time.time += step;
			Time.deltaTime = step;
			Input.up = Input.down;
			Input.down = Input.pressed;
			Input.pressed = KeyCode.None;
			List<MonoBehaviour> running = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.live).ToList();
			foreach (MonoBehaviour b in running)
				if (b.live && !b.started) { b.started = true; Call(b, "Start"); }
			// Only FixedUpdate and Update are sent, once each per frame; LateUpdate is never
			// called, unlike Unity.
			foreach (string message in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour b in running)
					if (b.live) Call(b, message);
			foreach (var due in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList())
			{
				invokes.Remove(due);
				if (!due.target.destroyed) Call(due.target, due.method);
			}
			foreach (var due in destroys.Where(d => d.time <= Time.time).ToList())
			{
				destroys.Remove(due);
				DestroyNow(due.target);
			}
			if (pendingLevel >= 0) LoadLevelNow();
		}

		static void LoadLevelNow()
		{
			int index = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) DestroyNow(go);
			Application.loadedLevel = index;
			Application.loadedLevelName = levels[index].Key;
			loading = true;
			levels[index].Value();
			loading = false;
			foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList()) Refresh(go);
		}

		internal static void Refresh(GameObject go)
		{
			if (loading || go.destroyed) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is Behaviour b)) continue;
				if (go.activeInHierarchy && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
				bool on = go.activeInHierarchy && b.enabled && !b.destroyed;
				if (on != b.live) { b.live = on; Call(b, on ? "OnEnable" : "OnDisable"); }
			}
			foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
		}

		internal static void Call(Component target, string method, object value = null)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, method), out MethodInfo m))
				methods[(type, method)] = m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
		}

		static void DestroyNow(Object target)
		{
			if ((object)target == null || target.destroyed) return;
			if (target is GameObject go)
			{
				go.active = false;
				Refresh(go);
				Forget(go);
				go.transform.parent = null;
				return;
			}
			Component c = (Component)target;
			if (c is Behaviour b && b.live) { b.live = false; Call(b, "OnDisable"); }
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		static void Forget(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) Forget(child.gameObject);
		}

		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			bool wasLoading = loading;
			loading = true;
			GameObject clone = CloneTree(original, map);
			foreach (var pair in map)
				if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
			clone.name = original.name + "(Clone)";
			// The copy is always made active, where Unity's Instantiate keeps the original's
			// activeSelf.
			clone.active = true;
			loading = wasLoading;
			Refresh(clone);
			return clone;
		}

		static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
		{
			var go = new GameObject(original.name) { active = original.active };
			map[original] = go;
			map[original.transform] = go.transform;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
				map[c] = go.Add((Component)Activator.CreateInstance(c.GetType()));
			foreach (Transform child in original.transform.children)
				CloneTree(child.gameObject, map).transform.parent = go.transform;
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
						f.SetValue(to, Map(f.GetValue(from), map));
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
		}

		static object Map(object value, Dictionary<Object, Object> map)
		{
			// Only arrays are walked: a reference inside a List or a nested class still points at
			// the original, where Unity remaps those to the copy too.
			if (value is Object[] array)
			{
				array = (Object[])array.Clone();
				for (int i = 0; i < array.Length; i++) array[i] = (Object)Map(array[i], map);
				return array;
			}
			return value is Object o && map.TryGetValue(o, out Object copy) ? copy : value;
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour { public string text = ""; }
	public class Image : MonoBehaviour { public Color color = new Color(1f, 1f, 1f); }
	public class RawImage : MonoBehaviour { public Texture texture; }
	public class CanvasScaler : MonoBehaviour { public float matchWidthOrHeight; }

	public class Button : MonoBehaviour
	{
		public UnityEvent onClick = new UnityEvent();
		public bool interactable = true;
	}
}
