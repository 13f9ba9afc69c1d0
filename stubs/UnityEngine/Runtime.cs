// Stand-in for the Unity engine (UnityEngine): the scene, the frame loop, coroutines, Invoke, messages, time, input,
// scenes loaded through builders that the host registers, PlayerPrefs and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates the engine's runtime for a host program on a fixed clock. Scene objects get Awake,
	/// OnEnable, OnDisable and OnDestroy as their activity changes. Each Host.Frame runs
	/// FixedUpdate, Start, Update, coroutines, Invokes, LateUpdate and OnGUI, then due destroys and
	/// any pending scene load. Callbacks and messages are found by reflection and cached by type
	/// and name, and a method that returns an IEnumerator is started as a coroutine. Scenes are
	/// built by registered builders, and Host.Reset drops all objects, timers, input and cached
	/// prefs for a fresh run.
	/// </summary>
	public sealed class SerializeField : Attribute { }
	public sealed class HideInInspector : Attribute { }
	/// <summary>
	/// Range, Tooltip, Header, Multiline and TextArea here discard their constructor arguments,
	/// while Unity's keep them in public readonly fields such as Range's min and max.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string t) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class MultilineAttribute : Attribute { public MultilineAttribute() { } public MultilineAttribute(int lines) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int a, int b) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type a) { m_Type0 = a; }
		public RequireComponent(Type a, Type b) { m_Type0 = a; m_Type1 = b; }
		public RequireComponent(Type a, Type b, Type c) { m_Type0 = a; m_Type1 = b; m_Type2 = c; }
	}

	// The objects of the running scene and Unity's lifecycle rules.
	internal static class Scene
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static int creatingAssets, building;
		static List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		static Dictionary<string, Type> types = new Dictionary<string, Type>();

		internal static Type FindType(string name)
		{
			Type t;
			if (types.TryGetValue(name, out t)) return t;
			// The game's assembly, as Unity names it, may not be loaded before a view names one of its classes.
			try { Assembly.Load("Assembly-CSharp"); } catch (System.IO.IOException) { }
			// A full name, else the simple name of a class of the game or the engine (as a view names it).
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) return types[name] = t;
			}
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				if (a.GetName().Name == "Assembly-CSharp")
					foreach (Type c in a.GetTypes())
						if (c.Name == name) return types[name] = c;
			return null;
		}

		// Brings each behaviour of the object and its children to the state Unity's rules give:
		// Awake when its object is first active, OnEnable/OnDisable when it turns on or off.
		internal static void Refresh(GameObject go)
		{
			if (building > 0 || go.m_IsAsset || go.m_Destroyed) return;
			foreach (Transform t in go.transform.SelfAndDescendants().ToArray())
			{
				GameObject g = t.gameObject;
				bool active = g.activeInHierarchy;
				foreach (Component c in g.m_Components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b == null || b.m_Destroyed) continue;
					if (active && !b.m_Awoken)
					{
						b.m_Awoken = true;
						b.EngineAwake();
						Messages.Call(b, "Awake", null, false);
					}
					bool on = active && b.enabled && b.m_Awoken && !b.m_Destroyed;
					if (on && !b.m_On) { b.m_On = true; Messages.Call(b, "OnEnable", null, false); }
					else if (!on && b.m_On)
					{
						b.m_On = false;
						Messages.Call(b, "OnDisable", null, false);
						if (!active && b is MonoBehaviour) Scheduler.Stop((MonoBehaviour)b, co => true);
					}
				}
			}
		}

		internal static void ScheduleDestroy(Object obj, float t) { pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		internal static void ProcessDestroys(bool all)
		{
			var due = pendingDestroy.Where(p => all || p.Value <= Time.time).ToList();
			foreach (var p in due) pendingDestroy.Remove(p);
			foreach (var p in due) if (p.Key) DestroyNow(p.Key);
		}

		internal static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.m_IsAsset) { go.m_Destroyed = true; return; }
				go.m_ActiveSelf = false;
				Refresh(go);
				foreach (Transform t in go.transform.SelfAndDescendants().ToArray())
				{
					foreach (Component c in t.gameObject.m_Components.ToArray()) Kill(c);
					t.gameObject.m_Destroyed = true;
					objects.Remove(t.gameObject);
				}
				if (go.transform.parent != null) go.transform.parent.m_Children.Remove(go.transform);
				return;
			}
			Component comp = obj as Component;
			// Destroying a Transform here only marks it destroyed and leaves its object as it is,
			// while Unity refuses and logs an error telling the caller to destroy the game object
			// instead.
			if (comp == null || comp is Transform) { obj.m_Destroyed = true; return; }
			Behaviour b = comp as Behaviour;
			if (b != null && b.m_On) { b.m_On = false; Messages.Call(b, "OnDisable", null, false); }
			Kill(comp);
			comp.gameObject.m_Components.Remove(comp);
		}

		static void Kill(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null && b.m_Awoken) Messages.Call(b, "OnDestroy", null, false);
			if (c is MonoBehaviour)
			{
				Scheduler.Stop((MonoBehaviour)c, co => true);
				Scheduler.CancelInvoke((MonoBehaviour)c, null);
			}
			c.m_Destroyed = true;
		}

		internal static void Clear(bool keepPersistent)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.m_Destroyed && go.transform.parent == null && !(keepPersistent && go.m_Persistent)) DestroyNow(go);
			pendingDestroy.RemoveAll(p => !p.Key);
		}

		internal static IEnumerable<MonoBehaviour> Running() { return RunningBehaviours().OfType<MonoBehaviour>(); }
		internal static IEnumerable<Behaviour> RunningBehaviours()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.m_Destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components.ToArray())
				{
					Behaviour m = c as Behaviour;
					if (m != null && m.m_On && !m.m_Destroyed) yield return m;
				}
			}
		}
	}

	// Calls a method by name, as Unity's messages, Invoke and the built-in callbacks do.
	internal static class Messages
	{
		static Dictionary<string, MethodInfo[]> cache = new Dictionary<string, MethodInfo[]>();

		internal static MethodInfo[] Find(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo[] found;
			if (cache.TryGetValue(key, out found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && !m.IsAbstract && !m.ContainsGenericParameters && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition() || o.GetBaseDefinition() == m)));
			return cache[key] = list.ToArray();
		}

		// Returns what the method returned; a coroutine method is started as one.
		internal static object Invoke(Component target, string name, object value, bool hasValue)
		{
			MethodInfo[] methods = Find(target.GetType(), name);
			MethodInfo m = null;
			if (hasValue && value != null)
				m = methods.FirstOrDefault(x => x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsInstanceOfType(value));
			if (m == null && hasValue && value == null)
				m = methods.FirstOrDefault(x => x.GetParameters().Length == 1 && !x.GetParameters()[0].ParameterType.IsValueType);
			if (m == null) m = methods.FirstOrDefault(x => x.GetParameters().Length == 0);
			if (m == null) return Missing;
			try
			{
				return m.Invoke(target, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}
		internal static readonly object Missing = new object();

		internal static bool Call(Component target, string name, object value, bool hasValue)
		{
			object result = Invoke(target, name, value, hasValue);
			if (result == Missing) return false;
			IEnumerator routine = result as IEnumerator;
			MonoBehaviour mb = target as MonoBehaviour;
			if (routine != null && mb != null) Scheduler.Start(mb, routine, name);
			return true;
		}
	}

	// Coroutines and Invoke.
	internal static class Scheduler
	{
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		class Invocation { public MonoBehaviour target; public string method; public float due, rate; }
		static List<Invocation> invokes = new List<Invocation>();

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			var c = new Coroutine { m_Owner = owner, m_Routine = routine, m_MethodName = methodName };
			c.m_Stack.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void Stop(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.Where(c => c.m_Owner == (object)owner && which(c)).ToArray())
			{
				c.m_Done = true;
				coroutines.Remove(c);
			}
		}

		static void Step(Coroutine c)
		{
			c.m_LastStep = Time.frameCount;
			c.m_Wait = null;
			while (!c.m_Done)
			{
				IEnumerator top = c.m_Stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); moved = false; c.m_Stack.Clear(); }
				if (!moved)
				{
					if (c.m_Stack.Count > 0) c.m_Stack.Pop();
					if (c.m_Stack.Count == 0) { c.m_Done = true; coroutines.Remove(c); }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { c.m_Stack.Push((IEnumerator)y); continue; }
				if (y is Coroutine && ((Coroutine)y).m_Done) continue;
				if (y is WaitForSeconds) c.m_ResumeTime = Time.time + ((WaitForSeconds)y).m_Seconds;
				c.m_Wait = y ?? Next;
				return;
			}
		}
		static readonly object Next = new object();

		static bool Ready(Coroutine c, bool endOfFrame)
		{
			if (c.m_Done || !c.m_Owner || !c.m_Owner.gameObject.activeInHierarchy) return false;
			object w = c.m_Wait;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || c.m_LastStep == Time.frameCount) return false;
			if (w is WaitForSeconds) return Time.time >= c.m_ResumeTime;
			if (w is Coroutine) return ((Coroutine)w).m_Done;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			return true;
		}

		internal static void Resume(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (Ready(c, endOfFrame)) Step(c);
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay, float rate)
		{
			invokes.Add(new Invocation { target = target, method = method, due = Time.time + delay, rate = rate });
		}
		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(i => i.target == (object)target && (method == null || i.method == method));
		}
		internal static bool IsInvoking(MonoBehaviour target, string method)
		{
			return invokes.Any(i => i.target == (object)target && (method == null || i.method == method));
		}
		internal static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || Time.time < i.due) continue;
				if (!i.target) { invokes.Remove(i); continue; }
				if (i.rate > 0) i.due += i.rate; else invokes.Remove(i);
				if (!Messages.Call(i.target, i.method, null, false))
					Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
			}
		}
		internal static void Clear() { coroutines.Clear(); invokes.Clear(); }
	}

	// A scene load: an async one reads the scene over a few frames, its progress rising to 0.9, where it waits until
	// allowSceneActivation is true; then the scene loads at the end of a frame and it is done.
	public class AsyncOperation : YieldInstruction
	{
		internal bool m_Done;
		internal string m_Level;
		internal float m_Progress;
		public bool isDone { get { return m_Done; } }
		public float progress { get { return m_Done ? 1 : m_Progress; } }
		public bool allowSceneActivation = true;
		/// <summary>
		/// Stored but never read here, while Unity uses it to order pending async operations.
		/// </summary>
		public int priority;
	}

	// The host's part: the program that plays the engine's player (the start and the tests) drives the game through this.
	public static class Host
	{
		public const float FrameTime = 1f / 30f;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<string> sceneOrder = new List<string>();
		static AsyncOperation pendingLoad;
		internal static string loadedLevelName = "";
		/// <summary>Where Debug.Log, OpenURL, sounds and other records are printed; null prints nothing.</summary>
		public static Action<string> Output;
		/// <summary>Each error and exception logged since the last Reset.</summary>
		public static List<string> Errors = new List<string>();

		public static void Print(string line) { if (Output != null) Output(line); }

		/// <summary>Registers the builder that creates the named scene's objects.</summary>
		public static void RegisterScene(string name, Action builder)
		{
			if (!scenes.ContainsKey(name)) sceneOrder.Add(name);
			scenes[name] = builder;
		}
		internal static int SceneIndex(string name) { return sceneOrder.IndexOf(name); }
		internal static string SceneName(int index) { return sceneOrder[index]; }

		/// <summary>Forgets every object, time and input: a fresh program run (PlayerPrefs are read again from disk).</summary>
		public static void Reset()
		{
			Scene.building = 0;
			// The old run's process has ended: its objects go without OnDisable/OnDestroy, which would act on the new run.
			foreach (GameObject go in Scene.objects) { go.m_Destroyed = true; foreach (Component c in go.m_Components) c.m_Destroyed = true; }
			Scene.Clear(false);
			Scene.objects.Clear();
			Scheduler.Clear();
			Time.Reset();
			Input.Reset();
			PlayerPrefs.Reload();
			pendingLoad = null;
			loadedLevelName = "";
			Errors.Clear();
			Application.Reset();
			Social.Reset();
			GUI.Drawn.Clear();
			AudioListener.volume = 1;
			AudioListener.pause = false;
		}

		/// <summary>Loads a scene now: objects not kept by DontDestroyOnLoad go, the builder makes the new ones.</summary>
		public static void LoadScene(string name)
		{
			Action builder;
			if (!scenes.TryGetValue(name, out builder))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			Scene.Clear(true);
			loadedLevelName = name;
			Build(builder);
		}

		/// <summary>Runs a builder with the lifecycle held back until all its objects and values are set, as a scene loads.</summary>
		public static void Build(Action builder)
		{
			int before = Scene.objects.Count;
			Scene.building++;
			try { builder(); }
			finally { Scene.building--; }
			foreach (GameObject go in Scene.objects.Skip(before).ToArray())
				if (go.transform.parent == null) Scene.Refresh(go);
		}

		/// <summary>A scene load at the end of a frame: this frame's (Application.LoadLevel), or a few frames on (async).</summary>
		internal static AsyncOperation RequestLoad(string name, bool async)
		{
			pendingLoad = new AsyncOperation { m_Level = name, m_Progress = async ? 0 : 0.9f };
			return pendingLoad;
		}

		/// <summary>One frame of the player loop.</summary>
		public static void Frame()
		{
			Time.Advance();
			Input.BeginFrame();
			if (Time.timeScale > 0)
				foreach (MonoBehaviour m in Scene.Running()) Messages.Call(m, "FixedUpdate", null, false);
			foreach (MonoBehaviour m in Scene.Running())
				if (!m.m_Started) { m.m_Started = true; Messages.Call(m, "Start", null, false); }
			foreach (MonoBehaviour m in Scene.Running())
				if (m.m_Started) Messages.Call(m, "Update", null, false);
			Scheduler.Resume(false);
			Scheduler.RunInvokes();
			foreach (Behaviour b in Scene.RunningBehaviours()) b.EngineUpdate();
			foreach (MonoBehaviour m in Scene.Running())
				if (m.m_Started) Messages.Call(m, "LateUpdate", null, false);
			GUI.Drawn.Clear();
			// OnGUI is called once per frame here, while Unity calls it once for each GUI event,
			// at least a layout and a repaint pass each frame.
			foreach (MonoBehaviour m in Scene.Running())
				if (m.m_Started) Messages.Call(m, "OnGUI", null, false);
			Scheduler.Resume(true);
			Scene.ProcessDestroys(false);
			if (pendingLoad != null)
			{
				AsyncOperation load = pendingLoad;
				load.m_Progress = Mathf.Min(0.9f, load.m_Progress + 0.3f);
				if (load.m_Progress >= 0.9f && load.allowSceneActivation)
				{
					pendingLoad = null;
					LoadScene(load.m_Level);
					load.m_Done = true;
				}
			}
			Input.EndFrame();
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		/// <summary>Runs frames for this many seconds of real (unscaled) time.</summary>
		public static void Wait(float seconds) { Frames(Mathf.Max(1, Mathf.CeilToInt(seconds / FrameTime - 0.001f))); }

		/// <summary>The player's tap on an object: NGUI's camera sends it "OnClick". A disabled collider takes no touch.</summary>
		public static void Tap(GameObject go)
		{
			Collider c = go.GetComponent<Collider>();
			if (c != null && !c.enabled) return;
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>A key pressed in the next frame (Escape is the device's back key).</summary>
		public static void PressKey(KeyCode key) { Input.Press(key); }

		/// <summary>Finds an active object by name or by path from a root ("Root/Child/Leaf").</summary>
		public static GameObject Find(string nameOrPath)
		{
			GameObject go = GameObject.Find(nameOrPath);
			if (go != null) return go;
			string last = nameOrPath.Split('/').Last();
			return Scene.objects.FirstOrDefault(o => !o.m_Destroyed && o.activeInHierarchy && o.transform.GetPath().EndsWith("/" + nameOrPath))
				?? Scene.objects.FirstOrDefault(o => !o.m_Destroyed && o.activeInHierarchy && o.name == last);
		}

		/// <summary>Creates scene objects from a view file's text (see Prefab.cs), with the lifecycle held back until all values are set.</summary>
		public static GameObject Create(string json) { return Prefab.Read(json, false); }

		/// <summary>The root objects of the scene, in creation order.</summary>
		public static GameObject[] Roots() { return Scene.objects.Where(o => !o.m_Destroyed && o.transform.parent == null).ToArray(); }

		internal static string GetPath(this Transform t) { return t.parent == null ? "/" + t.name : t.parent.GetPath() + "/" + t.name; }
	}

	public static class Time
	{
		public static float time, deltaTime, unscaledTime, unscaledDeltaTime, realtimeSinceStartup, timeSinceLevelLoad, smoothDeltaTime;
		public static float fixedDeltaTime = 0.02f, maximumDeltaTime = 0.3333f;
		public static int frameCount;
		/// <summary>
		/// Equal to time here, while Unity's fixedTime advances in steps of fixedDeltaTime.
		/// </summary>
		public static float fixedTime { get { return time; } }
		static float s_TimeScale = 1;
		public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = Mathf.Max(0, value); } }
		/// <summary>
		/// Each frame here lasts exactly 1/30 s, scaled by timeScale for deltaTime and time, so
		/// realtimeSinceStartup counts frames rather than the wall clock as Unity's does.
		/// maximumDeltaTime is never applied, and smoothDeltaTime equals deltaTime, where Unity
		/// smooths it over frames.
		/// </summary>
		internal static void Advance()
		{
			frameCount++;
			unscaledDeltaTime = Host.FrameTime;
			deltaTime = smoothDeltaTime = Host.FrameTime * s_TimeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
			unscaledTime += Host.FrameTime;
			realtimeSinceStartup += Host.FrameTime;
		}
		internal static void Reset()
		{
			time = deltaTime = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = timeSinceLevelLoad = 0;
			frameCount = 0;
			s_TimeScale = 1;
			fixedDeltaTime = 0.02f;
		}
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		public static bool isDebugBuild = false;
		public static void Log(object message) { Host.Print(message == null ? "Null" : message.ToString()); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Host.Print("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Host.Errors.Add("" + message); Host.Print("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception e) { Host.Errors.Add(e.ToString()); Host.Print("Exception: " + e); }
		/// <summary>
		/// These draw and Break calls do nothing here, while Unity draws the lines in the Editor's
		/// Scene view and Break pauses the Editor.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void Break() { }
	}

	// Saved as "key<TAB>type<TAB>value" lines in a file in Application.persistentDataPath.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] p = line.Split('\t');
						if (p.Length < 3) continue;
						string v = Uri.UnescapeDataString(p[2]);
						values[Uri.UnescapeDataString(p[0])] = p[1] == "i" ? (object)int.Parse(v) : p[1] == "f" ? (object)float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : v;
					}
				return values;
			}
		}
		internal static void Reload() { values = null; }
		// Written through at once: Unity writes them when the application quits, and a host run may end any time.
		public static void SetInt(string key, int value) { Values[key] = value; Save(); }
		public static void SetFloat(string key, float value) { Values[key] = value; Save(); }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; Save(); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t"
				+ Uri.EscapeDataString(kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString())));
		}
	}
}
