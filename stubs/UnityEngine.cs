// Stand-in for the Unity engine (namespace UnityEngine): only the members the game's scripts call,
// plus the frame loop (Awake, Start, Update, OnGUI, coroutines on simulated time) that the console
// player in Player.cs drives. Nothing is drawn; objects, components and messages work as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum KeyCode { None, Escape }

	public class Object
	{
		string objectName = string.Empty;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Unity can also clone a component, copying its whole object and returning the component.
		/// Here the argument must be a GameObject, or the cast fails. The rotation argument is
		/// ignored, so the copy keeps the original's rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			Engine.Awake(copy);
			return copy;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Component> found = Engine.Active().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToList();
			System.Array result = System.Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool isPrefab;
		public Transform transform { get; private set; }

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool prefab)
		{
			this.name = name;
			isPrefab = prefab;
			transform = AddComponent<Transform>();
			if (!prefab) Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }

		internal bool activeInHierarchy { get { return activeSelf && !isPrefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.owner = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Unity also calls OnEnable and OnDisable here. This stub only sets the flag and, on
		/// activation, runs Awake for behaviours not yet woken.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Engine.Awake(this);
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		public Component[] GetComponentsInChildren(Type type)
		{
			return Engine.Tree(this).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = behaviour.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
					.Where(m => m.Name == methodName && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length == (value == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
				if (method == null) continue;
				received = true;
				ParameterInfo[] parameters = method.GetParameters();
				object[] args = new object[parameters.Length];
				// Unity needs the argument to fit the parameter type already, but this stub
				// coerces it first, so a number can still reach a string parameter.
				if (parameters.Length == 1) args[0] = Boo.Lang.Runtime.RuntimeServices.Coerce(value, parameters[0].ParameterType);
				Engine.Invoke(behaviour, method, args);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject g in Engine.Active())
			{
				Transform t = g.transform;
				int i = path.Length - 1;
				while (i >= 0 && t != null && t.name == path[i])
				{
					t = t.parent;
					i--;
				}
				if (i < 0) return g;
			}
			return null;
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name, false);
			copy.activeSelf = activeSelf;
			copy.components.Clear();
			foreach (Component c in components)
			{
				Component clone = c.Clone();
				clone.owner = copy;
				copy.components.Add(clone);
				if (clone is Transform) copy.transform = (Transform)clone;
			}
			copy.transform.children = new List<Transform>();
			copy.transform.parentTransform = parent;
			if (parent != null) parent.children.Add(copy.transform);
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public override string name { get { return owner.name; } set { owner.name = value; } }

		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }

		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }

		public Component GetComponent(string type) { return owner.GetComponent(type); }

		public Component[] GetComponentsInChildren(Type type) { return owner.GetComponentsInChildren(type); }

		public void SendMessage(string methodName) { owner.SendMessage(methodName); }

		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

		public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }

		internal virtual Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting this field calls neither OnEnable nor OnDisable, as Unity's enabled property
		/// does. It only decides whether Frame calls Start, Update and OnGUI.
		/// </summary>
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal bool done;
		internal double resumeAt;
		internal Coroutine waitFor;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { routine = routine, owner = this };
			Engine.coroutines.Add(coroutine);
			Engine.Step(coroutine);
			return coroutine;
		}

	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion rotation = Quaternion.identity;

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		/// <summary>
		/// Only parent offsets are added: unlike Unity, parent rotation and scale never change a
		/// child's world position.
		/// </summary>
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override Component Clone()
		{
			Renderer clone = (Renderer)base.Clone();
			clone.material = new Material { color = material.color, mainTextureOffset = material.mainTextureOffset };
			return clone;
		}
	}

	public class Material
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public Vector2 mainTextureOffset;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);

		public Bounds bounds { get { return sprite == null ? default(Bounds) : sprite.bounds; } }
	}

	/// <summary>Missing art: a blank placeholder that keeps its name and a unit size.</summary>
	public class Sprite : Object
	{
		public Bounds bounds = new Bounds { size = new Vector3(1f, 1f, 0f) };

		/// <summary>
		/// Unity gives Sprite no public constructor. Here a name alone makes one, and its bounds
		/// can be changed in place, unlike Unity's read-only bounds.
		/// </summary>
		public Sprite(string name) { this.name = name; }
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
		public float characterSize = 0.25f;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		/// <summary>
		/// No sound plays, and isPlaying stays true until Stop; in Unity it turns false when the
		/// clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }
	}

	public class Camera : Behaviour
	{
		public float depth;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1f }; } }

		/// <summary>Degrees turned about z, then x, then y.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			double h = Math.PI / 360, cx = Math.Cos(x * h), sx = Math.Sin(x * h), cy = Math.Cos(y * h), sy = Math.Sin(y * h), cz = Math.Cos(z * h), sz = Math.Sin(z * h);
			return new Quaternion { x = (float)(cy * sx * cz + sy * cx * sz), y = (float)(sy * cx * cz - cy * sx * sz), z = (float)(cy * cx * sz - sy * sx * cz), w = (float)(cy * cx * cz + sy * sx * sz) };
		}

		public Vector3 eulerAngles
		{
			get
			{
				Func<double, float> degrees = r => (float)((r * 180 / Math.PI + 360) % 360);
				return new Vector3(degrees(Math.Asin(Math.Max(-1, Math.Min(1, 2 * (w * x - y * z))))), degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))), degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
			}
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public static class Mathf
	{
		public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }

		public static float Floor(float f) { return (float)Math.Floor(f); }

		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		/// <summary>
		/// A seed gives System.Random's sequence, not the numbers Unity's generator gives for it.
		/// </summary>
		public static void InitState(int seed) { generator = new System.Random(seed); }

		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
	}

	public static class Time
	{
		public static float time { get { return (float)Engine.time; } }

		/// <summary>
		/// Always a thirtieth of a second, since frames run on simulated time, not Unity's measured
		/// frame time.
		/// </summary>
		public static float deltaTime { get { return Engine.frameTime; } }
	}

	public static class Input
	{
		internal static KeyCode keyUp;

		public static bool GetKeyUp(KeyCode key) { return keyUp == key; }
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }

		public static int height { get { return 800; } }
	}

	public static class Application
	{
		internal static bool quit;
		public static string lastURL;

		/// <summary>
		/// Unity quits the player; here the call only logs and sets the flag that ends Engine.Run.
		/// </summary>
		public static void Quit()
		{
			Debug.Log("Application.Quit");
			quit = true;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
			lastURL = url;
		}
	}

	public static class Debug
	{
		public static readonly List<string> errors = new List<string>();

		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogError(object message)
		{
			errors.Add(message.ToString());
			Console.WriteLine("ERROR: " + message);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class GUI
	{
		internal static string pressed;

		/// <summary>
		/// Unlike Unity, the rect is ignored: a button reports a press only in the frame Engine.Gui
		/// runs with its exact text.
		/// </summary>
		public static bool Button(Rect position, string text) { return text == pressed; }
	}

	/// <summary>PlayerPrefs kept in a file of key, type and value lines, so they survive a restart.</summary>
	public static class PlayerPrefs
	{
		public static string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
		static string loadedFrom;
		static Dictionary<string, object> values = new Dictionary<string, object>();

		static Dictionary<string, object> Values()
		{
			if (loadedFrom != file)
			{
				loadedFrom = file;
				values = new Dictionary<string, object>();
				if (File.Exists(file))
				{
					foreach (string[] line in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(l => l.Length == 3))
					{
						values[line[0]] = line[1] == "int" ? int.Parse(line[2], CultureInfo.InvariantCulture) : line[1] == "float" ? float.Parse(line[2], CultureInfo.InvariantCulture) : (object)line[2];
					}
				}
			}
			return values;
		}

		static void Set(string key, object value)
		{
			Values()[key] = value;
			// Unity writes prefs to disk on Save or quit; this stub rewrites the whole file on
			// every Set.
			File.WriteAllLines(file, values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : v.Value is float ? "float" : "string") + "\t" + System.Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
		}

		public static bool HasKey(string key) { return Values().ContainsKey(key); }

		public static void SetInt(string key, int value) { Set(key, value); }

		public static void SetFloat(string key, float value) { Set(key, value); }

		public static int GetInt(string key) { object v; return Values().TryGetValue(key, out v) ? System.Convert.ToInt32(v) : 0; }

		public static float GetFloat(string key) { object v; return Values().TryGetValue(key, out v) ? System.Convert.ToSingle(v) : 0f; }

		public static void SetString(string key, string value) { Set(key, value); }

		public static string GetString(string key) { object v; return Values().TryGetValue(key, out v) ? v as string ?? "" : ""; }
	}

	/// <summary>The frame loop: every object, coroutine and tween of the running scene, on simulated time.</summary>
	public static class Engine
	{
		public const float frameTime = 1f / 30f;
		internal static double time;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		public static void Reset()
		{
			time = 0;
			objects = new List<GameObject>();
			coroutines = new List<Coroutine>();
			iTween.tweens.Clear();
			Debug.errors.Clear();
			Application.quit = false;
			Application.lastURL = null;
		}

		public static bool Quit { get { return Application.quit; } }

		/// <summary>The object and its active descendants, parents before children.</summary>
		internal static IEnumerable<GameObject> Tree(GameObject root)
		{
			if (!root.activeSelf) yield break;
			yield return root;
			foreach (Transform child in root.transform.children.ToList())
			{
				foreach (GameObject g in Tree(child.gameObject)) yield return g;
			}
		}

		internal static List<GameObject> Active()
		{
			return objects.Where(g => g.transform.parent == null && !g.isPrefab).SelectMany(g => Tree(g)).ToList();
		}

		internal static void Awake(GameObject root)
		{
			if (!root.activeInHierarchy) return;
			foreach (MonoBehaviour b in Tree(root).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
			{
				b.awoken = true;
				Call(b, "Awake");
			}
		}

		internal static void Invoke(MonoBehaviour behaviour, MethodInfo method, object[] args)
		{
			try
			{
				object result = method.Invoke(behaviour, args);
				if (result is IEnumerator) behaviour.StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}

		internal static void Call(MonoBehaviour behaviour, string name)
		{
			Tuple<Type, string> key = Tuple.Create(behaviour.GetType(), name);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				method = methods[key] = key.Item1.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			}
			if (method != null) Invoke(behaviour, method, new object[0]);
		}

		internal static void Step(Coroutine c)
		{
			c.waitFor = null;
			c.resumeAt = 0;
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				Debug.LogError(e);
				return;
			}
			object current = c.routine.Current;
			if (current is WaitForSeconds) c.resumeAt = time + ((WaitForSeconds)current).seconds - 1e-6;
			c.waitFor = current as Coroutine;
		}

		/// <summary>Runs one frame: Start where due, Update, coroutines, tweens, then OnGUI.</summary>
		public static void Frame()
		{
			time += frameTime;
			List<MonoBehaviour> behaviours = Active().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in behaviours) Call(b, "Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				// Unity stops a behaviour's coroutines when its object is deactivated; here they
				// keep stepping whatever the owner's state.
				if (!c.done && time >= c.resumeAt && (c.waitFor == null || c.waitFor.done)) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			iTween.Frame();
			// Unity may call OnGUI several times a frame, once per GUI event; here it runs once,
			// after coroutines and tweens.
			foreach (MonoBehaviour b in behaviours) Call(b, "OnGUI");
			Input.keyUp = KeyCode.None;
			GUI.pressed = null;
		}

		public static void Run(float seconds)
		{
			for (double end = time + seconds - 1e-6; time < end && !Quit; ) Frame();
		}

		public static bool Click(string name)
		{
			GameObject target = GameObject.Find(name);
			if (target == null) return false;
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
			{
				// Unity sends OnMouseUp only to an object whose collider was clicked; here every
				// behaviour on the named object gets it and OnClick, then one frame runs.
				Call(b, "OnMouseUp");
				Call(b, "OnClick");
			}
			Frame();
			return true;
		}

		public static void Key(KeyCode key)
		{
			Input.keyUp = key;
			Frame();
		}

		public static void Gui(string label)
		{
			GUI.pressed = label;
			Frame();
		}
	}
}
