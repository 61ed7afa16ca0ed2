// Stand-in for the Unity engine (UnityEngine.UI, UnityEngine.Events), not the engine itself: UI
// controls that hold their values and, as Unity's do, fire onValueChanged only on a change.
using System.Collections.Generic;

namespace UnityEngine.Events {

	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent {
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke() { foreach (UnityAction call in calls.ToArray()) call(); }
	}

	public class UnityEvent<T0> {
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { calls.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in calls.ToArray()) call(arg0); }
	}
}

namespace UnityEngine.UI {
	using UnityEngine.Events;

	public class Selectable : MonoBehaviour {
		public bool interactable = true;
	}

	public class Button : Selectable {
		public UnityEvent onClick = new UnityEvent();
	}

	public class Slider : Selectable {
		float min, max = 1, current;
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();

		public float minValue { get { return min; } set { min = value; this.value = current; } }
		public float maxValue { get { return max; } set { max = value; this.value = current; } }

		/// <summary>Clamped to minValue..maxValue.</summary>
		public float value {
			get { return current; }
			set {
				float v = Mathf.Clamp(value, min, max);
				if (v == current) return;
				current = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	public class Toggle : Selectable {
		bool on;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

		public bool isOn {
			get { return on; }
			set {
				if (value == on) return;
				on = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class Text : MonoBehaviour {
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : MonoBehaviour {
		public Sprite sprite;
	}
}
