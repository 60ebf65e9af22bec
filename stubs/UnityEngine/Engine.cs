// Stand-in for the Unity engine's object model, written for this project: a scene of live GameObjects
// and their components, the frame loop (Start, Update, coroutines, LateUpdate, OnGUI, destroys),
// messages and the calls a host makes to drive it. It is not the Unity engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Only this conversion treats a destroyed object as gone. Object does not overload ==, so
		/// in this stub a destroyed object still compares unequal to null, unlike Unity, where ==
		/// null is true for it.
		/// </summary>
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in source.components.Skip(1))
				copy.components.Add(c.CloneFor(copy));
			return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
		}

		public static void Destroy(Object obj, float t = 0)
		{
			if (obj != null)
				Host.destroys.Add((obj, Time.time + t));
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			Host.scene.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public static GameObject Find(string name) => Host.scene.FirstOrDefault(g => g.name == name);
		public static GameObject FindWithTag(string tag) => Host.scene.FirstOrDefault(g => g.tag == tag);

		/// <summary>Calls the method on each component that has it; an IEnumerator result runs as a coroutine.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A method that no component has is skipped silently in this stub, whereas Unity's
			// SendMessage, with its default RequireReceiver option, logs an error.
			foreach (var c in components.ToList())
				if (Host.Call(c, methodName, value) is IEnumerator routine && c is MonoBehaviour b)
					b.StartCoroutine(routine);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool started;

		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public GUIText guiText => gameObject.guiText;
		public GUITexture guiTexture => gameObject.guiTexture;
		public AudioSource audio => gameObject.audio;
		public Animation animation => gameObject.animation;
		public Renderer renderer => gameObject.renderer;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);

		internal virtual Component CloneFor(GameObject owner)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			c.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this, routine = routine };
			co.Step();
			if (!co.done)
				Host.routines.Add(co);
			return co;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);

		public static void print(object message) => Debug.Log(message);
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal double until;
		internal int frame;

		internal void Step()
		{
			frame = Host.frameCount;
			if (!routine.MoveNext()) { done = true; return; }
			until = routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}

		internal bool Ready()
		{
			if (frame == Host.frameCount) return false;
			if (routine.Current is WWW www) { www.Wait(); return true; }
			if (routine.Current is Coroutine inner) return inner.done;
			return Time.time >= until;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so adding a component with this attribute adds nothing else in this
		/// stub; Unity also adds the required component.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Logged.Add("" + message);
			Host.Log.WriteLine(message);
		}
	}

	/// <summary>What a host calls to drive the stand-in, and what it reads back.</summary>
	public static class Host
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static int frameCount;
		internal static string pendingLevel;
		internal static int pendingIndex;

		public static TextWriter Log = Console.Out;
		public static readonly List<string> Logged = new List<string>();
		/// <summary>Level names by index, for LoadLevel(int) and loadedLevel.</summary>
		public static readonly List<string> Levels = new List<string>();
		/// <summary>Called after a loaded level has cleared the scene, with its name.</summary>
		public static Action<string> LevelLoaded;
		/// <summary>The web page: called with each Application.ExternalCall.</summary>
		public static Action<string, object[]> Page;
		public static readonly List<(string function, object[] args)> ExternalCalls = new List<(string, object[])>();
		public static readonly List<string> OpenedUrls = new List<string>();
		public static readonly Dictionary<string, float> StreamProgress = new Dictionary<string, float>();
		public static readonly List<Drawn> Drawn = new List<Drawn>();
		public static bool QuitCalled;
		/// <summary>The objects in the scene.</summary>
		public static IEnumerable<GameObject> Objects => scene;

		/// <summary>Takes a prefab out of the scene: it is not found and gets no messages.</summary>
		public static GameObject Prefab(GameObject go)
		{
			scene.Remove(go);
			return go;
		}

		public static void SetAxis(string axis, float value) => Input.axes[axis] = value;
		public static void PressButton(string button) => Input.buttonsDown.Add(button);
		public static void SetKey(string key, bool down) { if (down) Input.keys.Add(key); else Input.keys.Remove(key); }
		public static void Click(float x, float y) => GUI.click = new Vector2(x, y);

		/// <summary>Clears the scene, time, input and records between runs; the scripts' statics stay.</summary>
		public static void Reset()
		{
			scene.Clear(); routines.Clear(); destroys.Clear(); Logged.Clear(); Levels.Clear(); ExternalCalls.Clear();
			OpenedUrls.Clear(); StreamProgress.Clear(); Drawn.Clear(); Input.Clear();
			LevelLoaded = null; Page = null; QuitCalled = false; pendingLevel = null; GUI.click = null; GUI.color = Color.white;
			Time.timeScale = 1; Time.time = 0; Time.timeSinceLevelLoad = 0; Time.deltaTime = 0;
			Application.loadedLevel = 0; Application.loadedLevelName = "";
			Screen.width = 800; Screen.height = 600;
		}

		/// <summary>Runs one frame of the given seconds.</summary>
		public static void Frame(float seconds)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Drawn.Clear();
			var behaviours = scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in behaviours.Where(b => b.enabled && !b.started))
			{
				b.started = true;
				if (Call(b, "Start", null) is IEnumerator routine)
					b.StartCoroutine(routine);
			}
			Send(behaviours, "Update");
			foreach (var co in routines.ToList())
				if (!co.owner.gameObject || !co.owner)
					routines.Remove(co);
				else if (co.Ready())
				{
					co.Step();
					if (co.done) routines.Remove(co);
				}
			Send(behaviours, "LateUpdate");
			// OnGUI runs once per frame in this stub; Unity calls it at least for layout and again
			// for repaint each frame, and more often for input events.
			Send(behaviours, "OnGUI");
			GUI.click = null;
			Input.buttonsDown.Clear();
			foreach (var d in destroys.Where(d => d.at <= Time.time).ToList())
			{
				destroys.Remove(d);
				if (d.obj is GameObject go)
				{
					scene.Remove(go);
					Gone(go);
				}
				d.obj.destroyed = true;
			}
			if (pendingLevel != null)
			{
				var level = pendingLevel;
				pendingLevel = null;
				scene.ForEach(Gone);
				scene.Clear(); routines.Clear(); destroys.Clear();
				Application.loadedLevelName = level;
				Application.loadedLevel = pendingIndex;
				Time.timeSinceLevelLoad = 0;
				LevelLoaded?.Invoke(level);
			}
		}

		static void Gone(GameObject go)
		{
			go.destroyed = true;
			go.components.ForEach(c => c.destroyed = true);
		}

		static void Send(List<MonoBehaviour> behaviours, string message)
		{
			foreach (var b in behaviours)
				if (b.enabled && b.started && b && b.gameObject)
					Call(b, message, null);
		}

		internal static object Call(Component c, string name, object value)
		{
			var key = (c.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			if (m == null) return null;
			try
			{
				return m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
	}
}
