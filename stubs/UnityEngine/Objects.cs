// Stand-in for the Unity engine (UnityEngine), not the engine itself: the object model. Objects and
// behaviours live in PlayerLoop's lists; a destroyed object is false and == null, as in Unity.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return ((bool)a && (bool)b) ? ReferenceEquals(a, b) : !a && !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>At the end of the frame.</summary>
		public static void Destroy(Object obj) { PlayerLoop.destroyQueue.Add(obj); }
		/// <summary>At once, children too.</summary>
		public static void DestroyImmediate(Object obj) { PlayerLoop.Remove(obj); }
		public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).keep = true; }

		/// <summary>Builds a fresh copy of a prefab from Resources, named "X(Clone)".</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject prefab = (GameObject)original, copy = null;
			PlayerLoop.Build(() => {
				copy = new GameObject(prefab.name + "(Clone)");
				prefab.prefab(copy);
				copy.transform.position = position;
				copy.transform.rotation = rotation;
			});
			return copy;
		}

		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		bool active = true;
		internal bool keep;
		internal System.Action<GameObject> prefab;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = Attach(new Transform());
			PlayerLoop.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>Behaviours that become active get their Awake now, unless a build is running, and
		/// those awoken before get OnEnable.</summary>
		public void SetActive(bool value) {
			bool waking = value && !active;
			List<MonoBehaviour> asleep = waking ? PlayerLoop.behaviours.FindAll(b => b.awoken && !b.gameObject.activeInHierarchy) : null;
			active = value;
			if (value) PlayerLoop.AwakePending();
			if (waking) {
				foreach (MonoBehaviour b in asleep) {
					if (b.enabled && b.gameObject.activeInHierarchy) PlayerLoop.Call(b, "OnEnable");
				}
			}
		}

		T Attach<T>(T component) where T : Component {
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour) PlayerLoop.behaviours.Add(component as MonoBehaviour);
			return component;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = Attach(new T());
			PlayerLoop.AwakePending();
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				if (c is T) return (T)c;
			}
			return null;
		}

		/// <summary>On this object or the nearest parent that has one.</summary>
		public T GetComponentInParent<T>() where T : Component {
			T found = GetComponent<T>();
			return found || transform.parent == null ? found : transform.parent.gameObject.GetComponentInParent<T>();
		}

		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }

		public T[] GetComponents<T>() where T : Component {
			List<T> found = new List<T>();
			foreach (Component c in components) {
				if (c is T) found.Add((T)c);
			}
			return found.ToArray();
		}

		/// <summary>Active objects only.</summary>
		public static GameObject Find(string name) { return PlayerLoop.objects.Find(g => g.name == name && g.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return PlayerLoop.objects.Find(g => g.tag == tag && g.activeInHierarchy); }

		/// <summary>Calls the method, public or private, on every MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value) {
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) {
				MethodInfo m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) PlayerLoop.Call(b, m, m.GetParameters().Length == 1 ? new object[] { value } : null);
			}
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		/// <summary>As in Unity, a component's name is its object's.</summary>
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		/// <summary>Calls the method after time, then every repeatRate seconds, on scaled time.</summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			PlayerLoop.routines.Add(new PlayerLoop.Routine { owner = this, method = methodName, rate = repeatRate, wake = Time.time + time });
		}

		/// <summary>Runs to the first yield now; WaitForSeconds waits on scaled time, null a frame.</summary>
		public void StartCoroutine(IEnumerator routine) {
			PlayerLoop.Step(new PlayerLoop.Routine { owner = this, steps = routine });
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Local pose under a parent; the world pose is composed through the parents.</summary>
	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>Setting it keeps the world pose.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>A child by name, or a path "a/b", inactive ones too.</summary>
		public Transform Find(string name) {
			Transform t = this;
			foreach (string part in name.Split('/')) {
				t = t.children.Find(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public void LookAt(Transform target) {
			Vector3 d = target.position - position;
			if (d.magnitude > 0) rotation = Quaternion.LookRotation(d);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }
	}
}
