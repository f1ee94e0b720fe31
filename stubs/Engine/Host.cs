// Stand-in for Unity's player loop, messages, coroutines, Time, Debug and Application: one frame at
// a time, written from what the game's scripts rely on. The player (example/) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		internal float resumeAt;
		internal Coroutine waitFor;
		internal int lastFrame = -1;
		internal bool done;
	}

	public static class Host
	{
		internal class Timer { public MonoBehaviour owner; public string method; public float due, repeat; }

		public static readonly List<GameObject> Objects = new List<GameObject> ();
		internal static readonly List<Object> destroyQueue = new List<Object> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<Timer> invokes = new List<Timer> ();
		/// <summary>Tweens and other per-frame work of the plug-ins; true when finished.</summary>
		public static readonly List<Func<bool>> Tickers = new List<Func<bool>> ();

		/// <summary>True while a scene is built: Awake waits until the scene is whole.</summary>
		public static bool Loading;
		/// <summary>The player's part: builds the named scene.</summary>
		public static Action<string> SceneBuilder = name => { };
		public static Action<string> Output = Console.WriteLine;
		public static readonly List<string> Errors = new List<string> ();
		internal static string pendingLevel;
		public static int FrameCount;

		public static void Print (string line) { Output (line); }

		/// <summary>Empties the world, as a new start of the player.</summary>
		public static void Reset ()
		{
			foreach (GameObject g in Objects.ToList ()) MarkDestroyed (g);
			Objects.Clear (); destroyQueue.Clear (); coroutines.Clear (); invokes.Clear (); Tickers.Clear ();
			Errors.Clear ();
			pendingLevel = null;
			Time.time = 0;
			FrameCount = 0;
			Input.acceleration = Vector3.zero;
			Input.touches.Clear ();
		}

		/// <summary>Opens a scene as Application.LoadLevel does, at once.</summary>
		public static void Open (string level)
		{
			foreach (GameObject g in Objects.Where (g => g.transform.parent == null && !g.keep).ToList ()) Remove (g);
			Application.loadedLevelName = level;
			Print ("[scene] " + level);
			Loading = true;
			int first = Objects.Count;
			try {
				SceneBuilder (level);
			} finally {
				Loading = false;
			}
			foreach (GameObject g in Objects.Skip (first).ToList ()) if (g.transform.parent == null) AwakeTree (g);
			Destroys ();
		}

		static void Destroys ()
		{
			while (destroyQueue.Count > 0) {
				Object o = destroyQueue [0];
				destroyQueue.RemoveAt (0);
				if (o is GameObject) Remove ((GameObject)o);
				else if (o is Component) MarkDestroyed (o);
			}
		}

		internal static void AwakeTree (GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour> ().ToList ()) Awake (m);
			foreach (Transform t in g.transform.children.ToList ()) AwakeTree (t.gameObject);
		}

		internal static void Awake (MonoBehaviour m)
		{
			if (m.awoken || m.destroyed) return;
			m.awoken = true;
			Call (m, "Awake", null, false);
		}

		static IEnumerable<MonoBehaviour> Live ()
		{
			return Objects.ToList ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ().ToList ()).Where (m => !m.destroyed && m.enabled && m.awoken);
		}

		/// <summary>One frame: Start, Update, coroutines, Invoke timers, tweens, destroys, level load.</summary>
		public static void Frame ()
		{
			FrameCount++;
			// Time.time advances by deltaTime on each frame, and timeScale is never read. Setting
			// timeScale therefore neither slows nor pauses time in this stub, unlike Unity, where
			// timeScale scales both Time.time and Time.deltaTime.
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour m in Live ().Where (m => !m.started).ToList ()) {
				m.started = true;
				Call (m, "Start", null, false);
			}
			foreach (MonoBehaviour m in Live ().Where (m => m.started).ToList ())
				if (m.gameObject.activeInHierarchy && !m.destroyed) Call (m, "Update", null, false);
			foreach (Coroutine c in coroutines.ToList ()) Step (c);
			foreach (Timer t in invokes.Where (t => t.due <= Time.time + 0.0001f).ToList ()) {
				if (t.repeat > 0) t.due += t.repeat; else invokes.Remove (t);
				if (!t.owner.destroyed) Call (t.owner, t.method, null, false);
			}
			foreach (Func<bool> tick in Tickers.ToList ()) {
				bool finished;
				try { finished = tick (); } catch (Exception e) { LogException (e); finished = true; }
				if (finished) Tickers.Remove (tick);
			}
			Input.touches.Clear ();
			Destroys ();
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				Open (level);
			}
		}

		public static void Run (float seconds)
		{
			int frames = (int)Math.Round (seconds / Time.deltaTime);
			for (int i = 0; i < frames; i++) Frame ();
		}

		static void Remove (GameObject g)
		{
			if (g.transform.parent != null) g.transform.parent.children.Remove (g.transform);
			MarkDestroyed (g);
		}

		static void MarkDestroyed (Object o)
		{
			o.destroyed = true;
			GameObject g = o as GameObject;
			if (ReferenceEquals (g, null)) return;
			Objects.Remove (g);
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform t in g.transform.children.ToList ()) MarkDestroyed (t.gameObject);
		}

		// ---- messages ----

		static MethodInfo Find (Type type, string name, int args, object value)
		{
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			for (Type t = type; t != null; t = t.BaseType) {
				MethodInfo[] found = t.GetMethods (all | BindingFlags.DeclaredOnly).Where (m => m.Name == name && m.GetParameters ().Length <= 1).ToArray ();
				if (found.Length == 0) continue;
				MethodInfo exact = found.FirstOrDefault (m => m.GetParameters ().Length == args && (args == 0 || value == null || m.GetParameters () [0].ParameterType.IsInstanceOfType (value)));
				return exact ?? found.FirstOrDefault (m => m.GetParameters ().Length == args) ?? found [0];
			}
			return null;
		}

		/// <summary>Calls the method of that name, of any access; an IEnumerator result runs as a coroutine.</summary>
		public static bool Call (MonoBehaviour target, string name, object value, bool hasValue)
		{
			MethodInfo method = Find (target.GetType (), name, hasValue ? 1 : 0, value);
			if (method == null) return false;
			ParameterInfo[] ps = method.GetParameters ();
			object[] args = new object[ps.Length];
			try {
				if (ps.Length == 1) {
					if (!hasValue) throw new ArgumentException ("Failed to call function " + name + " of class " + target.GetType ().Name + ": it requires 1 parameter");
					Type pt = ps [0].ParameterType;
					args [0] = value == null || pt.IsInstanceOfType (value) ? value : Convert.ChangeType (value, pt);
				}
				object result = method.Invoke (target, args);
				if (result is IEnumerator) StartCoroutine (target, (IEnumerator)result);
			} catch (TargetInvocationException e) {
				LogException (e.InnerException);
			} catch (Exception e) {
				LogException (e);
			}
			return true;
		}

		internal static void SendMessage (GameObject target, string name, object value, bool hasValue)
		{
			bool received = false;
			if (target.activeInHierarchy)
				foreach (MonoBehaviour m in target.components.OfType<MonoBehaviour> ().ToList ())
					if (!m.destroyed) received |= Call (m, name, value, hasValue);
			if (!received) Debug.LogError ("SendMessage " + name + " has no receiver! (" + target.name + ")");
		}

		internal static void LogException (Exception e)
		{
			Debug.LogError (e.GetType ().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner };
			c.stack.Push (routine);
			coroutines.Add (c);
			Step (c);
			return c;
		}

		static void Step (Coroutine c)
		{
			if (c.done) return;
			if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { Finish (c); return; }
			if (c.lastFrame == FrameCount || Time.time + 0.0001f < c.resumeAt || (c.waitFor != null && !c.waitFor.done)) return;
			c.lastFrame = FrameCount;
			c.waitFor = null;
			while (c.stack.Count > 0) {
				IEnumerator top = c.stack.Peek ();
				bool more;
				try {
					more = top.MoveNext ();
				} catch (Exception e) {
					LogException (e);
					Finish (c);
					return;
				}
				if (!more) { c.stack.Pop (); continue; }
				object y = top.Current;
				if (y is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is Coroutine) c.waitFor = (Coroutine)y;
				else if (y is IEnumerator) { c.stack.Push ((IEnumerator)y); continue; }
				return;
			}
			Finish (c);
		}

		static void Finish (Coroutine c)
		{
			c.done = true;
			coroutines.Remove (c);
		}
	}

	public static class Time
	{
		/// <summary>
		/// This is a fixed step of one thirtieth of a second for every frame, unlike Unity, where
		/// deltaTime is the measured length of the last frame.
		/// </summary>
		public static float deltaTime = 1f / 30f;
		public static float timeScale = 1;
		public static float time;
	}

	public static class Debug
	{
		public static void Log (object message) { Host.Print (message == null ? "Null" : message.ToString ()); }
		public static void LogWarning (object message) { Host.Print ("[warning] " + message); }
		public static void LogError (object message)
		{
			Host.Errors.Add (message + "");
			Host.Print ("[error] " + message);
		}
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android }

	public static class Application
	{
		public static string loadedLevelName = "";
		/// <summary>
		/// This is always Android in this stub, whatever machine runs it, unlike Unity, which
		/// reports the platform the player actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		/// <summary>
		/// The value is only stored, since frames are paced by calls to Frame and Run, whereas in
		/// Unity this field caps the frame rate.
		/// </summary>
		public static int targetFrameRate;

		/// <summary>At the end of the frame the scene goes and the named one is built.</summary>
		public static void LoadLevel (string name) { Host.pendingLevel = name; }

		/// <summary>
		/// This only prints the URL, whereas Unity hands it to the system to open in a browser or
		/// another app.
		/// </summary>
		public static void OpenURL (string url) { Host.Print ("[open url] " + url); }
	}
}
