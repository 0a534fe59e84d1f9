// Stand-in for the game engine's player loop, scene loading, time, coroutines, application and log.
// The host (example/) registers a builder per scene name and calls PlayerLoop.Tick() once per frame;
// messages (Awake, Start, Update, OnMouse*) go to the scripts by name through reflection, as in the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Host side of the stand-in: scenes, frames and a fresh start.</summary>
	public static class PlayerLoop
	{
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		/// <summary>Host side: every object of the loaded scenes (for showing what is on the screen).</summary>
		public static IReadOnlyList<GameObject> SceneObjects { get { return Objects; } }
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<(string name, AsyncOperation op)> pendingLoads = new List<(string, AsyncOperation)>();
		static GameObject mouseOver, mouseDown;
		internal static bool building;

		/// <summary>Seconds of game time one frame lasts (Time.deltaTime at time scale 1).</summary>
		public static float FrameTime = 1f / 30f;
		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested;

		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

		/// <summary>Forgets every object, scene, asset and input: a fresh engine for the next start.</summary>
		public static void Reset()
		{
			foreach (var go in Objects) go.destroyed = true;
			Objects.Clear(); scenes.Clear(); coroutines.Clear(); toDestroy.Clear(); pendingLoads.Clear();
			mouseOver = mouseDown = null;
			QuitRequested = false;
			Time.Reset();
			Input.Reset();
			Resources.Reset();
			Application.loadedLevelName = string.Empty;
		}

		/// <summary>Loads a scene at once, as the engine does with the first scene of a build.</summary>
		public static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out Action builder)) throw new ArgumentException("Scene '" + name + "' is not registered.");
			foreach (var go in Objects.Where(o => o.transform.parent == null && !o.transform.root.gameObject.keepOnLoad).ToList()) DestroyNow(go);
			Application.loadedLevelName = name;
			AI.NavMesh.areas.Clear();
			// as in the engine, every object of the scene is there with its fields set before the first Awake
			building = true;
			try { builder(); }
			finally { building = false; }
			foreach (var go in Objects.Where(o => o.transform.parent == null).ToList()) Awaken(go);
		}

		internal static AsyncOperation LoadSceneAsync(string name)
		{
			var op = new AsyncOperation();
			pendingLoads.Add((name, op));
			return op;
		}

		/// <summary>One frame: scene loads, Start, mouse messages, Update, coroutines, then the deferred Destroy calls.</summary>
		public static void Tick()
		{
			Time.Advance(FrameTime);
			foreach (var (name, op) in pendingLoads.ToList())
			{
				pendingLoads.RemoveAt(0);
				LoadScene(name);
				op.isDone = true;
				op.progress = 1f;
				// as in the engine, what waits for the load goes on before the new scene's Start
				foreach (var c in coroutines.Where(c => c.WaitsFor(op)).ToList()) c.Step();
			}
			foreach (var mb in Behaviours().Where(b => !b.started).ToList())
				if (Alive(mb) && mb.enabled && mb.gameObject.activeInHierarchy && !mb.started)
				{
					mb.started = true;
					object r = Send(mb, "Start", null);
					if (r is IEnumerator e) StartCoroutine(mb, e);
				}
			SendMouseEvents();
			// as in the engine, a script switched on during this pass gets its first Update in the next frame
			foreach (var mb in Behaviours().Where(b => b.enabled && b.gameObject.activeInHierarchy).ToList())
				if (Alive(mb) && mb.enabled && mb.started && mb.gameObject.activeInHierarchy) Send(mb, "Update", null);
			foreach (var e in Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<IEngineUpdate>()).ToList())
				e.EngineUpdate(Time.deltaTime);
			foreach (var c in coroutines.ToList()) c.Step();
			coroutines.RemoveAll(c => c.done);
			FlushDestroy();
			Input.EndFrame();
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return Objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());
		}
		static bool Alive(Component c) { return !c.destroyed && c.gameObject != null && !c.gameObject.destroyed; }

		internal static void Register(GameObject go) { if (!Objects.Contains(go)) Objects.Add(go); }

		internal static void Awaken(GameObject go)
		{
			if (go.isAsset || !go.activeInHierarchy) return;
			foreach (var c in go.components.ToList()) AwakeComponent(c);
			foreach (Transform child in go.transform) Awaken(child.gameObject);
		}

		internal static void AwakeComponent(Component c)
		{
			if (c is MonoBehaviour mb && !mb.awoken && Alive(mb))
			{
				mb.awoken = true;
				Send(mb, "Awake", null);
			}
		}

		/// <summary>Calls a script's method by name (public or not), with no argument or with the one given.</summary>
		internal static object Send(MonoBehaviour target, string methodName, object value)
		{
			for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != methodName) continue;
					var ps = m.GetParameters();
					if (ps.Length == 0) return Invoke(m, target, new object[0]);
					if (ps.Length == 1 && value != null && ps[0].ParameterType.IsInstanceOfType(value)) return Invoke(m, target, new[] { value });
				}
			}
			return null;
		}

		static object Invoke(MethodInfo m, object target, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine(owner, routine);
			owner.coroutines.Add(c);
			c.Step();
			if (!c.done) coroutines.Add(c);
			return c;
		}

		internal static void DestroyGameObject(GameObject go) { if (!toDestroy.Contains(go)) toDestroy.Add(go); }
		internal static void DestroyComponent(Component c) { if (!toDestroy.Contains(c)) toDestroy.Add(c); }

		static void FlushDestroy()
		{
			foreach (var o in toDestroy.ToList())
			{
				if (o is GameObject go) DestroyNow(go);
				else if (o is Component c && c.gameObject != null) c.gameObject.RemoveComponent(c);
			}
			toDestroy.Clear();
		}

		static void DestroyNow(GameObject go)
		{
			foreach (Transform child in go.transform) DestroyNow(child.gameObject);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			foreach (var c in go.components) c.destroyed = true;
			go.destroyed = true;
			Objects.Remove(go);
		}

		// The mouse messages of the engine: the object under the pointer gets OnMouseEnter/Over/Exit,
		// the one pressed gets OnMouseDown, and OnMouseUp when the button is let go.
		static void SendMouseEvents()
		{
			GameObject hit = ObjectUnderMouse();
			if (mouseOver != hit)
			{
				if (mouseOver) Message(mouseOver, "OnMouseExit");
				mouseOver = hit;
				if (hit) Message(hit, "OnMouseEnter");
			}
			if (hit) Message(hit, "OnMouseOver");
			if (Input.GetMouseButtonDown(0) && hit) { mouseDown = hit; Message(hit, "OnMouseDown"); }
			else if (Input.GetMouseButtonUp(0) && mouseDown)
			{
				var down = mouseDown;
				mouseDown = null;
				Message(down, "OnMouseUp");
			}
			else if (Input.GetMouseButton(0) && mouseDown) Message(mouseDown, "OnMouseDrag");
		}

		static void Message(GameObject go, string name)
		{
			foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
				if (Alive(mb) && mb.enabled)
				{
					object r = Send(mb, name, null);
					if (r is IEnumerator e) StartCoroutine(mb, e);
				}
		}

		/// <summary>The topmost GUI element under the pointer, else the nearest collider a camera sees there.</summary>
		public static GameObject ObjectUnderMouse()
		{
			Vector3 mouse = Input.mousePosition;
			GUIElement gui = Objects.Where(o => o.activeInHierarchy && o.layer != 2)
				.SelectMany(o => o.components.OfType<GUIElement>())
				.Where(g => g.enabled && g.HitTest(mouse))
				.OrderByDescending(g => g.transform.position.z).FirstOrDefault();
			if (gui != null) return gui.gameObject;
			foreach (var cam in Camera.allCameras.OrderByDescending(c => c.depth))
			{
				if (!cam.pixelRect.Contains(mouse)) continue;
				if (Physics.Raycast(cam.ScreenPointToRay(mouse), out RaycastHit h, cam.farClipPlane, cam.cullingMask & ~(1 << 2)))
					return h.collider.gameObject;
			}
			return null;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	/// <summary>A running coroutine: a stack of iterators, each step resumed when what it waits for is over.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waitFor;
		float resumeAt;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }
		internal bool WaitsFor(object o) { return waitFor == o; }

		bool Waiting()
		{
			switch (waitFor)
			{
				case WaitForSeconds _: return Time.time < resumeAt;
				case AsyncOperation op: return !op.isDone;
				case Coroutine c: return !c.done;
				case WWW w: return !w.isDone;
				default: return false;
			}
		}

		internal void Step()
		{
			if (done) return;
			if (!owner || !owner.gameObject.activeInHierarchy) { done = true; return; }
			if (Waiting()) return;
			waitFor = null;
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				if (!top.MoveNext()) { stack.Pop(); continue; }
				object current = top.Current;
				if (current is IEnumerator nested) { stack.Push(nested); continue; }
				waitFor = current;
				if (current is WaitForSeconds w) resumeAt = Time.time + w.seconds;
				return;
			}
			done = true;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;

		internal static void Advance(float frame)
		{
			frameCount++;
			unscaledDeltaTime = frame;
			deltaTime = frame * timeScale;
			time += deltaTime;
			realtimeSinceStartup += frame;
		}
		internal static void Reset() { deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = 0; frameCount = 0; timeScale = 1f; }
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string persistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "savedata");
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get; internal set; } = string.Empty;
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		public static AsyncOperation LoadLevelAsync(string name) { return PlayerLoop.LoadSceneAsync(name); }
		public static void Quit() { Debug.Log("Application.Quit"); PlayerLoop.QuitRequested = true; }
	}

	public static class Debug
	{
		/// <summary>Where the game's log lines go; the host prints them.</summary>
		public static Action<string> Sink = Console.WriteLine;
		public static void Log(object message) { Sink(message == null ? "Null" : message.ToString()); }
	}
}
