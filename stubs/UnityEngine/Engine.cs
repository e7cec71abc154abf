// Stands in for the Unity engine's player loop, scene loading and message dispatch, and gives the host its API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class Engine
	{
		const float FixedStep = 0.02f;
		const double FrameTime = 1.0 / 60.0;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> messages = new Dictionary<(Type, string, bool), MethodInfo>();
		internal static bool inPrefab;
		static bool building, inFrame;
		static string pendingScene;
		static AsyncOperation pendingAsync;
		static string asyncScene;
		static int asyncFrames;
		static float fixedTime;
		static readonly Stopwatch wall = Stopwatch.StartNew();
		static double lastFrame = double.NaN;
		internal static int frame;

		public static event Action Resetting;
		public static string ResourcesFolder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static string PersistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "GamePersistentData");
		public static bool QuitRequested { get; set; }
		// What Debug.isDebugBuild gives: false, but true for a scene the editor ran (the chart tool).
		public static bool DebugBuild { get; set; }
		public static string CurrentScene { get; private set; } = "";
		public static IEnumerable<GameObject> SceneObjects { get { return objects.Where(o => !o.destroyed && o.transform.parentField is null).ToList(); } }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterResource(string path, Object asset) { resources[path] = asset; }

		public static GameObject BuildPrefab(Func<GameObject> build)
		{
			bool was = inPrefab;
			inPrefab = true;
			try { return build(); }
			finally { inPrefab = was; }
		}

		public static void LoadScene(string name)
		{
			// Outside a frame the scene loads at once, inside one it loads at that frame's end.
			// Unity's LoadScene always completes in the next frame.
			if (inFrame) pendingScene = name;
			else Load(name);
		}

		internal static AsyncOperation LoadSceneAsync(string name)
		{
			pendingAsync = new AsyncOperation();
			asyncScene = name;
			asyncFrames = 0;
			return pendingAsync;
		}

		public static void PressKey(KeyCode key) { Input.pendingKeys.Add(key); }

		public static void Touch(GameObject target)
		{
			Input.pendingTouch = true;
			Input.pendingTarget = target;
			Camera cam = target == null ? null : Camera.allCameras().FirstOrDefault(c => Camera.Shows(c, target));
			Input.mouse = cam == null ? new Vector3(Screen.width / 2, Screen.height / 2, 0f) : cam.WorldToScreenPoint(target.transform.position);
			Input.mouse.z = 0f;
		}

		public static void Reset()
		{
			foreach (var go in objects) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
			objects.Clear(); scenes.Clear(); resources.Clear(); startQueue.Clear(); routines.Clear(); destroyQueue.Clear();
			pendingScene = null; pendingAsync = null; inFrame = building = inPrefab = false;
			Input.Clear();
			Physics.Clear();
			QuitRequested = DebugBuild = false;
			CurrentScene = "";
			Time.time = Time.deltaTime = Time.smoothDeltaTime = fixedTime = 0f;
			lastFrame = double.NaN;
			frame = 0;
			Resetting?.Invoke();
		}

		// Runs frames in real time (about 60 a second) for the given seconds, or until Application.Quit.
		public static void Run(double seconds)
		{
			var clock = Stopwatch.StartNew();
			while (!QuitRequested && clock.Elapsed.TotalSeconds < seconds)
			{
				// Time goes on between runs too (as DateTime.Now does, which the scripts time notes with).
				double start = clock.Elapsed.TotalSeconds, now = wall.Elapsed.TotalSeconds;
				Frame(double.IsNaN(lastFrame) ? 0f : (float)(now - lastFrame));
				lastFrame = now;
				double wait = Math.Min(start + FrameTime, seconds) - clock.Elapsed.TotalSeconds;
				if (wait > 0) Thread.Sleep((int)Math.Ceiling(wait * 1000));
			}
		}

		static void Frame(float dt)
		{
			inFrame = true;
			frame++;
			Input.BeginFrame();
			Time.time += dt;
			RunStarts();
			// At least one FixedUpdate step runs in a frame that has a fresh key or touch, even
			// before 0.02 seconds of fixed time have built up. Unity runs FixedUpdate only as
			// fixed time comes due, so a frame there can have none.
			for (int steps = 0; fixedTime + FixedStep <= Time.time || (steps == 0 && Input.Fresh); steps++)
			{
				fixedTime += FixedStep;
				Time.deltaTime = FixedStep;
				Broadcast("FixedUpdate");
				Physics.Step();
				RunStarts();
			}
			Time.deltaTime = dt;
			Time.smoothDeltaTime = Time.smoothDeltaTime == 0f ? dt : Time.smoothDeltaTime * 0.8f + dt * 0.2f;
			Broadcast("Update");
			StepRoutines();
			Broadcast("LateUpdate");
			Renderer.CheckVisibility();
			for (int i = 0; i < destroyQueue.Count; i++)
				if (destroyQueue[i].at <= Time.time) { var o = destroyQueue[i].obj; destroyQueue.RemoveAt(i--); DestroyNow(o); }
			// An async load is done on the second frame after the call, with progress 0.9 on the
			// first, and the scene then loads at that frame's end. In Unity, when it finishes
			// depends on how long the scene takes to load.
			if (pendingAsync != null && ++asyncFrames >= 2) { var op = pendingAsync; pendingAsync = null; pendingScene = asyncScene; op.progress = 1f; op.isDone = true; }
			else if (pendingAsync != null) pendingAsync.progress = 0.9f;
			if (pendingScene != null) { string s = pendingScene; pendingScene = null; Load(s); }
			Input.EndFrame();
			inFrame = false;
		}

		static void Load(string name)
		{
			if (!scenes.TryGetValue(name, out var build)) { Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been registered."); return; }
			foreach (var go in objects.ToArray()) if (go.transform.parentField is null) DestroyNow(go);
			CurrentScene = name;
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (var go in objects.ToArray()) RefreshOne(go);
		}

		internal static void QueueDestroy(Object obj, float t) { destroyQueue.Add((obj, Time.time + t)); }

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				go.transform.parentField?.children.Remove(go.transform);
				go.transform.parentField = null;
				DestroyTree(go);
			}
			else if (obj is Component c && !(c is Transform))
			{
				Dispose(c);
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (var c in go.components.ToArray()) Dispose(c);
			foreach (var child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
			go.destroyed = true;
			objects.Remove(go);
		}

		static void Dispose(Component c)
		{
			if (c is MonoBehaviour b)
			{
				if (b.live) { b.live = false; Call(b, "OnDisable"); }
				if (b.awoken) Call(b, "OnDestroy");
				StopRoutines(b);
			}
			c.destroyed = true;
		}

		// Brings the object and its children in line with their activation: Awake the first time,
		// OnEnable/OnDisable on change. Nothing runs while a scene builds or for prefabs.
		internal static void Refresh(GameObject go)
		{
			RefreshOne(go);
			foreach (var child in go.transform.children.ToArray()) Refresh(child.gameObject);
		}

		internal static void RefreshOne(GameObject go)
		{
			if (building || go.prefab || go.destroyed) return;
			foreach (var c in go.components.ToArray())
			{
				if (c.destroyed) continue;
				if (!c.awoken && go.activeInHierarchy)
				{
					c.awoken = true;
					c.Awaken();
					if (c is MonoBehaviour a) Call(a, "Awake");
				}
				if (!(c is MonoBehaviour b) || c.destroyed) continue;
				bool want = b.awoken && b.enabledField && go.activeInHierarchy && !go.destroyed;
				if (want == b.live) continue;
				b.live = want;
				if (want && !b.started && !b.queued) { b.queued = true; startQueue.Add(b); }
				Call(b, want ? "OnEnable" : "OnDisable");
			}
			if (!go.activeInHierarchy) foreach (var c in go.components) if (c is MonoBehaviour m) StopRoutines(m);
		}

		static void RunStarts()
		{
			while (startQueue.Count > 0)
			{
				var list = startQueue.ToArray();
				startQueue.Clear();
				foreach (var b in list)
				{
					b.queued = false;
					if (b.destroyed || b.started || !b.live) continue;
					b.started = true;
					Call(b, "Start");
				}
			}
		}

		static readonly List<MonoBehaviour> batch = new List<MonoBehaviour>();

		static void Broadcast(string message)
		{
			batch.Clear();
			foreach (var go in objects)
				foreach (var c in go.components)
					if (c is MonoBehaviour b && b.live && b.started && FindMessage(b.GetType(), message, false) != null) batch.Add(b);
			foreach (var b in batch.ToArray()) if (b.live && !b.destroyed) Call(b, message);
		}

		internal static void SendToAll(string message)
		{
			foreach (var go in objects.ToArray())
				foreach (var c in go.components.ToArray())
					if (c is MonoBehaviour b && b.awoken && !b.destroyed) Call(b, message);
		}

		// Delivers a message to every script on the object; true when one of them has the method.
		internal static bool Send(GameObject go, string message, object value)
		{
			bool found = false;
			foreach (var c in go.components.ToArray())
				if (c is MonoBehaviour b && !b.destroyed) found |= Call(b, message, value, value != null);
			return found;
		}

		// The method of that name, public or not, on the class or the nearest base that declares it.
		internal static MethodInfo FindMessage(Type type, string name, bool withArg)
		{
			var key = (type, name, withArg);
			if (messages.TryGetValue(key, out var m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				var found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).ToList();
				m = found.FirstOrDefault(x => x.GetParameters().Length == (withArg ? 1 : 0)) ?? found.FirstOrDefault();
			}
			return messages[key] = m;
		}

		static bool Call(MonoBehaviour b, string name, object value = null, bool withArg = false)
		{
			var m = FindMessage(b.GetType(), name, withArg);
			if (m == null) return false;
			var ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try
			{
				if (m.Invoke(b, args) is IEnumerator routine) StartRoutine(b, routine);
			}
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
			return true;
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine };
			routines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopRoutines(MonoBehaviour owner)
		{
			foreach (var c in routines.ToArray())
				if (ReferenceEquals(c.owner, owner)) Finish(c);
		}

		static void Finish(Coroutine c) { c.done = true; routines.Remove(c); }

		// Runs the routine to its next yield and notes what it waits for.
		static void Advance(Coroutine c)
		{
			c.lastFrame = frame;
			try
			{
				if (!c.routine.MoveNext()) { Finish(c); return; }
			}
			catch (Exception e) { Debug.LogError(e); Finish(c); return; }
			object y = c.routine.Current;
			if (y is WaitForSeconds w) c.until = Time.time + w.seconds;
			if (y is IEnumerator nested) y = StartRoutine(c.owner, nested);
			c.wait = y;
		}

		static bool Ready(Coroutine c)
		{
			switch (c.wait)
			{
				case WaitForSeconds _: return Time.time >= c.until;
				case Coroutine n: return n.done;
				case WWW w: return w.isDone;
				case AsyncOperation op: return op.isDone;
				default: return true;
			}
		}

		static void StepRoutines()
		{
			foreach (var c in routines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { Finish(c); continue; }
				if (c.lastFrame != frame && Ready(c)) Advance(c);
			}
		}
	}
}
