// Stand-in for UnityEngine (engine): the frame driver (Engine, stub-only), Time, SceneManager and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static float Step = 1f / 30f;
		public static string DataPath = Path.Combine(Path.GetTempPath(), "game-data");
		public static string CachePath = Path.Combine(Path.GetTempPath(), "game-cache");
		public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static bool QuitRequested;
		public static List<string> OpenedUrls = new List<string>();
		public static int Seed { get { return Random.seed; } set { Random.InitState(value); } }
		public static IEnumerable<GameObject> Roots { get { return s_Roots.ToArray(); } }

		internal static List<GameObject> s_Roots = new List<GameObject>();
		internal static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		internal static List<Collider2D> s_Colliders = new List<Collider2D>();
		internal static List<Coroutine> s_Coroutines = new List<Coroutine>();
		internal static List<Object> s_Destroy = new List<Object>();
		internal static Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		internal static Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();
		internal static List<AsyncOperation> s_SceneOps = new List<AsyncOperation>();
		internal static string s_PendingScene;
		internal static int s_PrefabDepth, s_Frame;
		internal static double s_Time, s_Unscaled;
		internal static readonly object s_NoReceiver = new object();
		static List<Type> s_Wiring = new List<Type>();
		static Dictionary<(Type, string), (MethodInfo, Type)[]> s_Methods = new Dictionary<(Type, string), (MethodInfo, Type)[]>();

		public static void RegisterScene(string name, Action build) { s_Scenes[name] = build; }

		public static GameObject MakePrefab(string path, Action<GameObject> build)
		{
			s_PrefabDepth++;
			try
			{
				GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
				build(go);
				s_Prefabs[path] = go;
				return go;
			}
			finally { s_PrefabDepth--; }
		}

		public static void Frame()
		{
			WWW.Pace();
			s_Frame++;
			// Each frame moves game time on by the fixed Step times timeScale, and unscaled time
			// by Step alone, so every frame lasts 1/30 s by default whatever its real length.
			// Unity measures the real time each frame took.
			s_Time += Step * Time.timeScale;
			s_Unscaled += Step;
			MonoBehaviour[] mbs = s_Behaviours.ToArray();
			foreach (MonoBehaviour mb in mbs)
				if (!mb.m_Started && Live(mb))
				{
					mb.m_Started = true;
					if (Call(mb, "Start", null, false) is IEnumerator e) mb.StartCoroutine(e);
				}
			foreach (MonoBehaviour mb in mbs) if (mb.m_Started && Live(mb)) Call(mb, "Update", null, false);
			RunCoroutines(false);
			foreach (MonoBehaviour mb in mbs) if (mb.m_Started && Live(mb)) Call(mb, "LateUpdate", null, false);
			// Physics2D is stepped exactly once per frame, after LateUpdate. Unity runs physics in
			// fixed steps of Time.fixedDeltaTime before Update, and that can mean none or several
			// steps in one frame.
			Physics2D.Step();
			RunCoroutines(true);
			while (s_Destroy.Count > 0)
			{
				Object[] list = s_Destroy.ToArray();
				s_Destroy.Clear();
				foreach (Object o in list) DestroyNow(o);
			}
			if (s_PendingScene != null)
			{
				string name = s_PendingScene;
				s_PendingScene = null;
				LoadNow(name);
			}
			s_Behaviours.RemoveAll(b => b.m_Destroyed);
			s_Colliders.RemoveAll(c => c.m_Destroyed);
			s_Coroutines.RemoveAll(c => c.m_Done);
		}

		public static void Run(float seconds)
		{
			double end = s_Unscaled + seconds - 1e-6;
			while (s_Unscaled < end) Frame();
		}

		public static void Reset()
		{
			foreach (GameObject go in s_Roots.ToArray()) DestroyNow(go);
			s_Roots.Clear(); s_Behaviours.Clear(); s_Colliders.Clear(); s_Coroutines.Clear(); s_Destroy.Clear();
			s_Scenes.Clear(); s_Prefabs.Clear(); s_SceneOps.Clear(); Resources.s_Cache.Clear(); Physics2D.Clear();
			s_PendingScene = null;
			s_Frame = 0; s_Time = s_Unscaled = 0; Time.timeScale = 1f;
			QuitRequested = false; OpenedUrls.Clear();
			Application.systemLanguage = SystemLanguage.English;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}

		static bool Live(MonoBehaviour mb) { return !mb.m_Destroyed && mb.m_Enabled && mb.m_Awoken && mb.m_GameObject.activeInHierarchy; }

		// Unloads every object not kept by DontDestroyOnLoad, then runs the scene's builder.
		static void LoadNow(string name)
		{
			Action build;
			if (s_Scenes.TryGetValue(name, out build))
			{
				foreach (GameObject go in s_Roots.ToArray()) if (!go.m_DontDestroy) DestroyNow(go);
				build();
			}
			else Debug.LogError("Scene '" + name + "' couldn't be loaded: not registered");
			foreach (AsyncOperation op in s_SceneOps) op.isDone = true;
			s_SceneOps.Clear();
		}

		// ---- life cycle ----

		internal static void Wake(MonoBehaviour mb)
		{
			mb.m_Awoken = true;
			Call(mb, "Awake", null, false);
			if (mb.m_Enabled && !mb.m_OnEnabled && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
			{
				mb.m_OnEnabled = true;
				Call(mb, "OnEnable", null, false);
			}
		}

		// The object's activeInHierarchy changed: OnEnable (with Awake the first time) or OnDisable down the tree.
		internal static void Activate(GameObject go, bool on)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
				if (on)
				{
					if (!mb.m_Awoken) Wake(mb);
					else if (mb.m_Enabled && !mb.m_OnEnabled && go.activeInHierarchy) { mb.m_OnEnabled = true; Call(mb, "OnEnable", null, false); }
				}
				else
				{
					mb.StopAllCoroutines();
					if (mb.m_OnEnabled) { mb.m_OnEnabled = false; Call(mb, "OnDisable", null, false); }
				}
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
				if (child.m_GameObject.m_ActiveSelf) Activate(child.m_GameObject, on);
		}

		internal static void SetEnabled(Behaviour b, bool value)
		{
			if (b.m_Enabled == value) return;
			b.m_Enabled = value;
			if (!(b is MonoBehaviour mb) || !mb.m_Awoken || !b.m_GameObject.activeInHierarchy) return;
			if (value) { mb.m_OnEnabled = true; Call(mb, "OnEnable", null, false); }
			else if (mb.m_OnEnabled) { mb.m_OnEnabled = false; Call(mb, "OnDisable", null, false); }
		}

		internal static void DestroyNow(Object o)
		{
			if ((object)o == null || o.m_Destroyed) return;
			if (o is GameObject go)
			{
				DestroyTree(go);
				if ((object)go.m_Transform.m_Parent != null) RemoveRef(go.m_Transform.m_Parent.m_Children, go.m_Transform);
				RemoveRef(s_Roots, go);
			}
			else if (o is Transform) Debug.LogError("Can't destroy Transform component of '" + o.name + "'");
			else if (o is Component c)
			{
				Kill(c);
				RemoveRef(c.m_GameObject.m_Components, c);
			}
			else o.m_Destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray()) Kill(c);
			foreach (Transform child in go.m_Transform.m_Children.ToArray()) DestroyTree(child.m_GameObject);
			go.m_Destroyed = true;
		}

		static void Kill(Component c)
		{
			if (c is MonoBehaviour mb && !mb.m_Destroyed)
			{
				mb.StopAllCoroutines();
				if (mb.m_OnEnabled) { mb.m_OnEnabled = false; Call(mb, "OnDisable", null, false); }
				if (mb.m_Awoken) Call(mb, "OnDestroy", null, false);
			}
			c.m_Destroyed = true;
		}

		internal static void RemoveRef<T>(List<T> list, T item) where T : class
		{
			int i = list.FindIndex(x => ReferenceEquals(x, item));
			if (i >= 0) list.RemoveAt(i);
		}

		// Fills null public GameObject/Transform/[AutoWire] fields with fresh child objects: the scene's wiring, for
		// components added to a prefab or to an object not yet switched on (a scene being built).
		internal static void AutoWire(Component c)
		{
			Type ct = c.GetType();
			s_Wiring.Add(ct);
			foreach (FieldInfo f in ct.GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type ft = f.FieldType;
				bool wire = ft == typeof(GameObject) || ft == typeof(Transform)
					|| (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract && ft.IsDefined(typeof(AutoWireAttribute), true) && !s_Wiring.Contains(ft));
				if (!wire || f.GetValue(c) != null) continue;
				GameObject child = new GameObject(f.Name);
				child.m_Template = c.m_GameObject.m_Template;
				child.m_Transform.SetParentQuiet(c.m_GameObject.m_Transform);
				f.SetValue(c, ft == typeof(GameObject) ? child : ft == typeof(Transform) ? (object)child.m_Transform : child.AddComponent(ft));
			}
			s_Wiring.RemoveAt(s_Wiring.Count - 1);
		}

		// Calls a message method (public or not, 0 or 1 parameter) by name; exceptions are logged as Unity does.
		internal static object Call(MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			(MethodInfo m, Type p)[] methods = Methods(mb.GetType(), name);
			int pick = -1;
			for (int i = 0; i < methods.Length && pick < 0; i++)
			{
				Type p = methods[i].p;
				if (hasArg ? p != null && (arg == null ? !p.IsValueType : p.IsInstanceOfType(arg)) : p == null) pick = i;
			}
			if (pick < 0) return s_NoReceiver;
			try { return methods[pick].m.Invoke(mb, hasArg ? new object[] { arg } : null); }
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); return null; }
		}

		// Methods of that name with 0 or 1 parameter (and its type), most derived first.
		static (MethodInfo m, Type p)[] Methods(Type type, string name)
		{
			(MethodInfo, Type)[] found;
			if (s_Methods.TryGetValue((type, name), out found)) return found;
			var list = new List<(MethodInfo, Type)>();
			for (Type t = type; t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					ParameterInfo[] ps = m.GetParameters();
					if (m.Name == name && !m.IsGenericMethodDefinition && ps.Length <= 1) list.Add((m, ps.Length == 1 ? ps[0].ParameterType : null));
				}
			return s_Methods[(type, name)] = list.ToArray();
		}

		// ---- coroutines ----

		internal static Coroutine StartCo(MonoBehaviour mb, IEnumerator routine)
		{
			if (!mb.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { m_Owner = mb };
			co.m_Stack.Push(routine);
			s_Coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.m_Done || (co.m_Wait is WaitForEndOfFrame) != endOfFrame || (!endOfFrame && co.m_Frame == s_Frame)) continue;
				if (co.m_Owner.m_Destroyed || !co.m_Owner.m_GameObject.activeInHierarchy) { co.m_Done = true; continue; }
				object w = co.m_Wait;
				bool ready = w is WaitForSeconds ? s_Time >= co.m_WakeTime - 1e-6
					: w is Coroutine c ? c.m_Done
					: w is AsyncOperation op ? op.isDone
					: true;
				if (ready) Advance(co);
			}
		}

		static void Advance(Coroutine co)
		{
			co.m_Frame = s_Frame;
			while (!co.m_Done)
			{
				IEnumerator e = co.m_Stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); co.m_Done = true; return; }
				if (!more)
				{
					co.m_Stack.Pop();
					if (co.m_Stack.Count == 0) co.m_Done = true;
					continue;
				}
				object y = e.Current;
				if (y is IEnumerator nested) { co.m_Stack.Push(nested); continue; }
				co.m_Wait = y;
				if (y is WaitForSeconds ws) co.m_WakeTime = s_Time + ws.m_Seconds;
				return;
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		/// <summary>
		/// Always Step times timeScale, so at half speed it is 1/30 × 0.5 ≈ 0.0167 s;
		/// unscaledDeltaTime is always Step. In Unity both are the measured, varying length of the
		/// last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.Step * timeScale; } }
		public static float unscaledDeltaTime { get { return Engine.Step; } }
		/// <summary>
		/// This is the sum of the steps run so far, so it only moves when Frame is called. In Unity
		/// it is wall-clock time since the player started.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)Engine.s_Unscaled; } }
	}

	public static class Debug
	{
		/// <summary>
		/// All messages go to standard error, and errors and exceptions are told apart only by a
		/// text prefix.
		/// </summary>
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogException(Exception ex) { Console.Error.WriteLine("Exception: " + ex); }
	}
}

namespace UnityEngine.SceneManagement
{
	// Loads happen at the end of the current frame (Engine.Frame), as in Unity.
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.s_PendingScene = sceneName; }
		/// <summary>
		/// The returned operation only becomes done when the load runs at the end of the frame, all
		/// at once. Unity loads an async scene in the background over several frames.
		/// </summary>
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			Engine.s_PendingScene = sceneName;
			AsyncOperation op = new AsyncOperation();
			Engine.s_SceneOps.Add(op);
			return op;
		}
	}
}
