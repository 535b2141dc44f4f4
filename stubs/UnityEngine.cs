// Stand-in for the Unity engine (UnityEngine): only the members the scripts call, plus Engine, the
// player loop that the host drives (scenes, frames, messages by name, invokes, coroutines, loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	/// <summary>
	/// Only three keys exist here, unlike Unity's full KeyCode list, so a key command with any
	/// other name fails to parse.
	/// </summary>
	public enum KeyCode { Escape, H, O }
	public enum RuntimePlatform { Android, IPhonePlayer }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : zero;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity => new Quaternion();
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public static class Mathf
	{
		public static float Clamp01(float t) => t < 0 ? 0 : t > 1 ? 1 : t;
		public static float SmoothStep(float from, float to, float t)
		{
			t = Clamp01(t);
			t = -2 * t * t * t + 3 * t * t;
			return to * t + from * (1 - t);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Input
	{
		public static HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static Dictionary<KeyCode, int> heldFrames = new Dictionary<KeyCode, int>();
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKey(KeyCode key) => down.Contains(key) || heldFrames.ContainsKey(key);
	}

	public static class Application
	{
		public static string productName = "sniper", loadedLevelName;
		/// <summary>
		/// Fixed at Android, whereas Unity reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel;
		public static bool quit;
		internal static object levelToLoad;
		public static void LoadLevel(int index) => levelToLoad = index;
		public static void LoadLevel(string name) => levelToLoad = name;
		public static void OpenURL(string url) => Debug.Log("[url] " + url);
		public static void Quit() { Debug.Log("[quit]"); quit = true; }
	}

	/// <summary>Kept in the file that PLAYERPREFS_FILE names (default playerprefs.txt), a line a key.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;
		static string file => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
		static Dictionary<string, string> Values => values != null && loadedFrom == file ? values
			: values = (loadedFrom = file) != null && File.Exists(file)
				? File.ReadAllLines(file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
				: new Dictionary<string, string>();
		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetInt(string key, int value) => SetString(key, value.ToString());
		/// <summary>
		/// Each set rewrites the whole file at once, while Unity keeps changes in memory until
		/// PlayerPrefs.Save or quitting.
		/// </summary>
		public static void SetString(string key, string value)
		{
			Values[key] = value;
			File.WriteAllLines(file, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Clone((GameObject)original, null, original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Wakes every not yet woken component of all active objects, whereas Unity wakes only
			// the new copy's components.
			Engine.Awaken();
			return copy;
		}
		public static void Destroy(Object o, float t = 0) => Engine.destroying.Add(((GameObject)o, Time.time + t));
		public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; }
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T GetComponentInChildren<T>() => activeInHierarchy && GetComponent<T>() != null ? GetComponent<T>()
			: transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		/// <summary>
		/// No OnDisable is called when an object goes inactive, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Awaken();
		}
		public void SendMessage(string method, SendMessageOptions options) => SendMessage(method, null, options);
		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				received |= Engine.Call(c, method, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + method + " has no receiver!");
		}
		public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.Active().FirstOrDefault(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		internal bool awake, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public void SendMessage(string method, SendMessageOptions options) => gameObject.SendMessage(method, null, options);
		public void SendMessage(string method, object value, SendMessageOptions options) => gameObject.SendMessage(method, value, options);
		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string method, float time) => InvokeRepeating(method, time, -1);
		public void InvokeRepeating(string method, float time, float repeatRate) => Engine.invokes.Add((this, method, Time.time + time, repeatRate));
		public void CancelInvoke(string method) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == method);
		/// <summary>
		/// Each later step runs on the next frame whatever the routine yielded, while Unity waits
		/// on a yielded instruction such as WaitForSeconds.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (Engine.Step(routine, this))
				Engine.coroutines.Add((this, routine));
		}
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localScale = new Vector3(1, 1, 1), forward = new Vector3(0, 0, 1);
		public Quaternion rotation;
		public Transform parent
		{
			get => parentTransform;
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}
		public Transform root => parent == null ? this : parent.root;
		public Vector3 position
		{
			// Adds parent offsets only, whereas Unity also applies each parent's rotation and
			// scale.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
		public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
		/// <summary>
		/// Only forward changes and rotation stays as it was, whereas in Unity forward follows from
		/// rotation and LookAt sets the rotation.
		/// </summary>
		public void LookAt(Vector3 point) => forward = (point - position).normalized;
		public void Rotate(float x, float y, float z) => rotation.eulerAngles += new Vector3(x, y, z);
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public void PlayOneShot(AudioClip clip)
		{
			if (!mute && AudioListener.volume > 0)
				Debug.Log("[sound] " + clip.name);
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools;
		public float speed = 1;
		public void SetTrigger(string name) => Debug.Log("[animation] " + this.name + ": " + name);
		public void SetBool(string name, bool value)
		{
			(bools ??= new Dictionary<string, bool>())[name] = value;
			Debug.Log("[animation] " + this.name + ": " + name + " " + value);
		}
		public bool GetBool(string name) => bools != null && bools.TryGetValue(name, out bool v) && v;
	}

	public class NavMeshAgent : Behaviour
	{
		Vector3? target;
		bool stopped;
		public float speed = 3.5f;
		public Vector3 destination { get => target ?? transform.position; set => target = value; }
		public float remainingDistance => Vector3.Distance(transform.position, destination);
		public void Stop() => stopped = true;
		/// <summary>
		/// Moves in a straight line with no path around obstacles. Once stopped it never moves
		/// again, since this stub has no Resume.
		/// </summary>
		void Update()
		{
			float step = speed * Time.deltaTime;
			if (!stopped)
				transform.position = remainingDistance <= step ? destination : transform.position + (destination - transform.position).normalized * step;
		}
	}

	public class Renderer : Behaviour { }

	/// <summary>A sphere around its object's position, for Physics.Raycast.</summary>
	public class Collider : Component
	{
		public float radius = 1;
	}

	public struct RaycastHit
	{
		public float distance;
		public Vector3 point;
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			direction = direction.normalized;
			foreach (Collider c in Engine.Active().Select(g => g.GetComponent<Collider>()).Where(c => c != null))
			{
				Vector3 toCentre = c.transform.position - origin;
				float along = Vector3.Dot(toCentre, direction);
				float across = Vector3.Dot(toCentre, toCentre) - along * along;
				if (along < 0 || across > c.radius * c.radius)
					continue;
				float distance = along - (float)Math.Sqrt(c.radius * c.radius - across);
				if (distance < hit.distance)
					hit = new RaycastHit { distance = distance, point = origin + direction * distance, collider = c };
			}
			return hit.collider != null;
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		/// <summary>
		/// The type argument is ignored here, unlike Unity, which filters by it.
		/// </summary>
		public static Object Load(string path, Type type = null) => prefabs.TryGetValue(path, out GameObject p) ? p : null;
	}

	/// <summary>The player loop: what Unity does between the scripts.</summary>
	public static class Engine
	{
		public const int FramesPerSecond = 30;
		const float Epsilon = 0.0001f; // a sum of frame times falls short of a whole second
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		public static bool realTime;
		internal static readonly List<(MonoBehaviour owner, string method, float time, float repeat)> invokes = new List<(MonoBehaviour, string, float, float)>();
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		internal static readonly List<(GameObject target, float time)> destroying = new List<(GameObject, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray())
				Remove(g);
			invokes.Clear(); coroutines.Clear(); destroying.Clear(); scenes.Clear(); Resources.prefabs.Clear();
			Input.down.Clear(); Input.heldFrames.Clear();
			Time.time = 0; Time.timeScale = 1; AudioListener.volume = 1;
			Application.quit = false; Application.levelToLoad = null;
		}

		public static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy).ToArray();

		/// <summary>Calls a message by name, private ones too; an exception is logged, as Unity does.</summary>
		public static bool Call(Component c, string name, object value = null)
		{
			Type type = c.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
				methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			try
			{
				object result = method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator routine && c is MonoBehaviour owner)
					owner.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + type.Name + "." + name + ")");
			}
			return true;
		}

		internal static bool Step(IEnumerator routine, MonoBehaviour owner)
		{
			try { return routine.MoveNext(); }
			catch (Exception e) { Debug.Log(e.GetType().Name + ": " + e.Message + " (" + owner.GetType().Name + " coroutine)"); }
			return false;
		}

		/// <summary>Awake, then OnEnable, for each component of an active object that has not woken yet.</summary>
		public static void Awaken()
		{
			foreach (Component c in Active().SelectMany(g => g.components).Where(c => !c.awake).ToArray())
			{
				c.awake = true;
				Call(c, "Awake");
				if (!(c is Behaviour b) || b.enabled)
					Call(c, "OnEnable");
			}
		}

		static void Each(string message, bool start = false)
		{
			foreach (Behaviour b in Active().SelectMany(g => g.components).OfType<Behaviour>().ToArray())
				if (b.enabled && b.awake && b.gameObject.activeInHierarchy && !b.destroyed && b.started != start)
				{
					if (start)
						b.started = true;
					Call(b, message);
				}
		}

		/// <summary>One frame; input (a touch) comes after Start and before Update, as NGUI's does.</summary>
		public static void Frame(Action input = null)
		{
			Time.deltaTime = Time.timeScale / FramesPerSecond;
			Time.time += Time.deltaTime;
			Awaken();
			Each("Start", true);
			input?.Invoke();
			Each("Update");
			// FixedUpdate runs once a frame after Update, whereas Unity runs it before Update on
			// its own fixed timestep. No LateUpdate is called.
			Each("FixedUpdate");
			foreach (var i in invokes.ToArray())
				if (i.time <= Time.time + Epsilon && invokes.Remove(i) && !i.owner.destroyed)
				{
					if (i.repeat >= 0)
						invokes.Add((i.owner, i.method, i.time + i.repeat, i.repeat));
					Call(i.owner, i.method);
				}
			foreach (var c in coroutines.ToArray())
				if (c.owner.destroyed || !Step(c.routine, c.owner))
					coroutines.Remove(c);
			foreach (var d in destroying.ToArray())
				if (d.time <= Time.time + Epsilon && destroying.Remove(d))
					Remove(d.target);
			Input.down.Clear();
			foreach (KeyCode key in Input.heldFrames.Keys.ToArray())
				if (--Input.heldFrames[key] <= 0)
					Input.heldFrames.Remove(key);
			if (Application.levelToLoad != null)
				Load(Application.levelToLoad);
			if (realTime)
				System.Threading.Thread.Sleep(1000 / FramesPerSecond);
		}

		/// <summary>Builds scene by index or name; only what DontDestroyOnLoad kept stays.</summary>
		public static void Load(object level)
		{
			Application.levelToLoad = null;
			int index = level is int i ? i : scenes.FindIndex(s => s.name == (string)level);
			if (index < 0 || index >= scenes.Count)
			{
				Debug.Log("Level '" + level + "' couldn't be loaded because it is not in the build settings");
				return;
			}
			foreach (GameObject g in objects.ToArray())
				if (!g.transform.root.gameObject.kept)
					Remove(g);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].name;
			Debug.Log("[scene] " + scenes[index].name);
			scenes[index].build();
			Awaken();
		}

		static void Remove(GameObject g)
		{
			if (g.destroyed)
				return;
			foreach (Transform child in g.transform.children.ToArray())
				Remove(child.gameObject);
			foreach (Component c in g.components)
			{
				if (c.awake)
					Call(c, "OnDestroy");
				c.destroyed = true;
			}
			g.destroyed = true;
			objects.Remove(g);
			g.transform.parent = null;
		}

		/// <summary>A copy of a prefab or object and its children, each component's fields copied.</summary>
		internal static GameObject Clone(GameObject source, Transform parent, string name)
		{
			GameObject copy = new GameObject(name) { tag = source.tag, activeSelf = source.activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component k = c.Copy();
				k.gameObject = copy;
				k.awake = k.started = k.destroyed = false;
				copy.components.Add(k);
			}
			foreach (Transform child in source.transform.children)
				Clone(child.gameObject, copy.transform, child.name);
			return copy;
		}

		/// <summary>Takes a built object out of the scene and keeps it for Resources.Load.</summary>
		public static void Prefab(string path, GameObject root)
		{
			foreach (Transform t in new[] { root.transform }.Concat(Descendants(root.transform)))
				objects.Remove(t.gameObject);
			Resources.prefabs[path] = root;
		}

		static IEnumerable<Transform> Descendants(Transform t) => t.children.SelectMany(c => new[] { c }.Concat(Descendants(c)));
	}
}
