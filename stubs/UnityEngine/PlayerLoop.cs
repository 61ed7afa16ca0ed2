// Stand-in for the Unity engine (UnityEngine), not the engine itself: the host's driver. The host
// registers scenes and prefabs, starts at scene 0 afresh and runs frames in Unity's order.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class PlayerLoop {
		/// <summary>One frame's length in seconds, before Time.timeScale.</summary>
		public static float frameLength = 0.02f;
		public static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static HashSet<string> keysPressed = new HashSet<string>(), keysDown = new HashSet<string>();
		internal static int pendingLevel = -1, frameCount;
		static readonly Dictionary<int, System.Action> scenes = new Dictionary<int, System.Action>();
		static int building;

		internal class Routine {
			public MonoBehaviour owner;
			public string method;
			public float rate, wake;
			public IEnumerator steps;
			public int frame;
		}

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		public static void RegisterScene(int buildIndex, System.Action build) { scenes[buildIndex] = build; }

		/// <summary>Resources.Load(name) returns the prefab; Instantiate runs build on a fresh copy.</summary>
		public static void RegisterPrefab(string name, System.Action<GameObject> build) {
			GameObject prefab = new GameObject(name);
			objects.Remove(prefab);
			prefab.prefab = build;
			prefabs[name] = prefab;
		}

		/// <summary>The key is down in the next frame only.</summary>
		public static void PressKey(string name) { keysPressed.Add(name.ToLowerInvariant()); }

		/// <summary>Drops every object and all static state, then loads scene 0.</summary>
		public static void StartGame() {
			foreach (GameObject g in objects.ToArray()) Remove(g);
			destroyQueue.Clear();
			routines.Clear();
			keysPressed.Clear();
			keysDown.Clear();
			pendingLevel = -1;
			frameCount = 0;
			quit = false;
			Time.timeScale = 1;
			Time.time = 0;
			Input.acceleration = Vector3.zero;
			AudioListener.pause = false;
			RenderSettings.fogDensity = 0;
			// The scripts' and the other stand-ins' own static fields.
			foreach (System.Type t in typeof(PlayerLoop).Assembly.GetTypes()) {
				if (t.Namespace != null || t.Name.Contains("<")) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, null);
				}
			}
			LoadScene(0);
		}

		public static void RunFrames(int count) {
			for (int i = 0; i < count && !quit; i++) Frame();
		}

		/// <summary>Starts, FixedUpdate and the physics step, Update, invokes and coroutines,
		/// LateUpdate, then destroys and a pending LoadLevel.</summary>
		static void Frame() {
			frameCount++;
			Time.time += Time.deltaTime;
			keysDown = keysPressed;
			keysPressed = new HashSet<string>();
			for (int i = 0; i < behaviours.Count; i++) {
				MonoBehaviour b = behaviours[i];
				if (b.awoken && !b.started && Live(b)) {
					b.started = true;
					Call(b, "Start");
				}
			}
			Each("FixedUpdate");
			foreach (GameObject g in objects.ToArray()) {
				Rigidbody body = g.rigidbody;
				if (body && g.activeInHierarchy) body.Step(Time.deltaTime);
			}
			Each("Update");
			foreach (Routine r in routines.ToArray()) {
				if (r.owner.destroyed || (r.steps != null && !r.owner.gameObject.activeInHierarchy)) {
					routines.Remove(r);
				} else if (frameCount >= r.frame && Time.time >= r.wake) {
					if (r.steps != null) {
						routines.Remove(r);
						Step(r);
					} else {
						r.wake += r.rate;
						Call(r.owner, r.method);
					}
				}
			}
			Each("LateUpdate");
			foreach (Object o in destroyQueue.ToArray()) Remove(o);
			destroyQueue.Clear();
			keysDown.Clear();
			if (pendingLevel >= 0) LoadScene(pendingLevel);
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static void Each(string message) {
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				if (b.started && Live(b)) Call(b, message);
			}
		}

		internal static void Step(Routine r) {
			if (!Call(r.owner, r.steps.MoveNext)) return;
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.frame = frameCount + 1;
			r.wake = Time.time + (wait != null ? wait.seconds : 0);
			routines.Add(r);
		}

		static void LoadScene(int buildIndex) {
			pendingLevel = -1;
			foreach (GameObject g in objects.ToArray()) {
				if (g.transform.parent == null && !g.keep) Remove(g);
			}
			Build(scenes[buildIndex]);
		}

		/// <summary>Objects made by build get their Awake after it returns.</summary>
		internal static void Build(System.Action build) {
			building++;
			try { build(); } finally { building--; }
			AwakePending();
		}

		internal static void AwakePending() {
			if (building > 0) return;
			for (int i = 0; i < behaviours.Count; i++) {
				MonoBehaviour b = behaviours[i];
				if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) {
					b.awoken = true;
					Call(b, "Awake");
					if (b.enabled) Call(b, "OnEnable");
				}
			}
		}

		internal static void Remove(Object obj) {
			GameObject g = obj as GameObject;
			if (g == null || g.destroyed) return;
			foreach (Transform child in g.transform.children.ToArray()) Remove(child.gameObject);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			objects.Remove(g);
			behaviours.RemoveAll(b => ReferenceEquals(b.gameObject, g));
		}

		internal static void Call(MonoBehaviour b, string message) {
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			if (m != null) Call(b, m, null);
		}

		/// <summary>As in Unity, a script's exception is logged and the frame goes on.</summary>
		internal static object Call(MonoBehaviour b, MethodInfo m, object[] args) {
			try {
				return m.Invoke(b, args);
			} catch (TargetInvocationException e) {
				System.Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}

		static bool Call(MonoBehaviour b, System.Func<bool> step) {
			try {
				return step();
			} catch (System.Exception e) {
				System.Console.Error.WriteLine(e);
				return false;
			}
		}
	}
}
