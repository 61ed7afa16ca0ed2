// The host's part that the player's touches and the editor's events play: one typed command a line.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Acts out one typed command on the live objects: frames, messages, UI taps, stick and tilt input,
/// faked trigger and collision events, a screen dump, and reflective reads and writes. Run splits
/// the line on spaces and switches on the first word. Objects are found by name, then by tag, and
/// Number and Value turn text into values. Any exception from a bad or short line is caught and
/// printed to standard error, so Main's read loop goes on.
/// </summary>
public static class Commands {
	const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	public static void Run(string line) {
		// Repeated spaces collapse, so the words index cleanly; a missing word makes w[i] throw,
		// which the catch below reports.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try {
			switch (w[0]) {
				case "frames": PlayerLoop.RunFrames(int.Parse(w[1])); break;
				// Words after the method name are rejoined with single spaces; when there are
				// none, the argument is null.
				case "send": Send(Find(w[1]), w[2], w.Length > 3 ? string.Join(" ", w, 3, w.Length - 3) : null); break;
				case "click": Tap<Button>(w[1], b => b.onClick.Invoke()); break;
				case "slide": Tap<Slider>(w[1], s => s.value = Number(w[2])); break;
				case "toggle": Tap<Toggle>(w[1], t => t.isOn = w[2] == "on"); break;
				// Each axis is clamped, so "stick JoystickLeft 2 -0.5" sets (1, -0.5).
				case "stick": Find(w[1]).GetComponent<Joystick>().position = new Vector2(Mathf.Clamp(Number(w[2]), -1, 1), Mathf.Clamp(Number(w[3]), -1, 1)); break;
				case "tilt": Input.acceleration = new Vector3(Number(w[1]), Number(w[2]), Number(w[3])); break;
				case "key": PlayerLoop.PressKey(w[1]); break;
				case "enter": case "stay": case "exit":
					Find(w[1]).SendMessage("OnTrigger" + char.ToUpper(w[0][0]) + w[0].Substring(1), Find(w[2]).GetComponent<Collider>());
					break;
				case "hit": Hit(Find(w[1]), Number(w[2]), Find(w[3]).GetComponent<Collider>()); break;
				case "screen": Screen(); break;
				// Every word but the last is the object's name, so a name may hold spaces: "get
				// Sky Dome TOD_Sky.Cycle.Hour" reads the hour from the "Sky Dome" object.
				case "get": Console.WriteLine(Show(Member(Find(string.Join(" ", w, 1, w.Length - 2)), w[w.Length - 1], null))); break;
				case "set": Member(Find(string.Join(" ", w, 1, w.Length - 3)), w[w.Length - 2], w[w.Length - 1]); break;
				default: Console.WriteLine("unknown command: " + w[0]); break;
			}
		} catch (Exception e) {
			Console.Error.WriteLine("cannot do: " + line + " (" + e.Message + ")");
		}
	}

	/// <summary>An active object by name, or by tag.</summary>
	static GameObject Find(string name) {
		// The tag fallback lets "Player" reach a spawned aircraft, whose object name ends in
		// "(Clone)".
		return GameObject.Find(name) ?? GameObject.FindGameObjectWithTag(name);
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>A tap reaches only an active, interactable control.</summary>
	static void Tap<T>(string name, Action<T> act) where T : Selectable {
		// There is no tag fallback here, and GameObject.Find skips inactive objects, so a control
		// on a hidden panel reports that it cannot be tapped.
		GameObject go = GameObject.Find(name);
		T control = go ? go.GetComponent<T>() : null;
		if (control && control.interactable && control.enabled) act(control);
		else Console.WriteLine(name + " cannot be tapped");
	}

	static void Send(GameObject go, string method, string arg) {
		foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) {
			MethodInfo m = b.GetType().GetMethod(method, Members);
			if (m == null) continue;
			ParameterInfo[] p = m.GetParameters();
			// Words go to parameters by position, each converted to its parameter's type; fewer
			// words than parameters make the call throw.
			if (p.Length > 1) {
				// SendMessage takes one argument: each goes to its parameter, on the behaviour directly.
				string[] args = arg.Split(' ');
				m.Invoke(b, Array.ConvertAll(p, q => Value(args[q.Position], q.ParameterType)));
			} else go.SendMessage(method, p.Length == 1 ? Value(arg, p[0].ParameterType) : null);
			return;
		}
		Console.WriteLine(go.name + " has no " + method);
	}

	/// <summary>The part and its aircraft get OnCollisionEnter with the other's collider.</summary>
	static void Hit(GameObject part, float speed, Collider other) {
		Collider mine = part.GetComponent<Collider>();
		if (!mine) throw new ArgumentException(part.name + " has no collider");
		// The collision carries a relative velocity of (0, 0, speed) and one contact between the
		// part's collider and the other collider.
		Collision c = new Collision(other, new Vector3(0, 0, speed), new[] { new ContactPoint(mine, other) });
		part.SendMessage("OnCollisionEnter", c);
		GameObject aircraft = part.GetComponentInParent<Rigidbody>().gameObject;
		if (aircraft != part) aircraft.SendMessage("OnCollisionEnter", c);
	}

	/// <summary>What a player sees: the active panels and every active Text.</summary>
	static void Screen() {
		foreach (GameObject go in PlayerLoop.Objects) {
			if (!go.activeInHierarchy) continue;
			if (go.name.StartsWith("Panel_")) Console.WriteLine("[" + go.name + "]");
			Text t = go.GetComponent<Text>();
			if (t && t.enabled) Console.WriteLine("  " + go.name + ": " + t.text + (t.color == Color.white ? "" : " (" + t.color + ")"));
		}
	}

	/// <summary>Reads, or with a value sets, "Component.member[.member]"; "GameObject" is the object.</summary>
	static object Member(GameObject go, string path, string value) {
		string[] names = path.Split('.');
		// The first segment names a component by its simple type name, such as TOD_Sky.
		object target = names[0] == "GameObject" ? go : go.GetComponent(names[0]);
		for (int i = 1; i < names.Length; i++) {
			Type type = target.GetType();
			FieldInfo f = type.GetField(names[i], Members);
			PropertyInfo p = f == null ? type.GetProperty(names[i], Members) : null;
			if (f == null && p == null) throw new FormatException();
			// Only the last segment is written; each earlier segment is read to walk on.
			if (i == names.Length - 1 && value != null) {
				if (f != null) f.SetValue(target, Value(value, f.FieldType));
				else p.SetValue(target, Value(value, p.PropertyType));
				return null;
			}
			target = f != null ? f.GetValue(target) : p.GetValue(target);
		}
		return target;
	}

	static object Value(string s, Type type) {
		if (s == null) return null;
		if (type == typeof(Vector3)) {
			// Vectors are written as "x,y,z" with no spaces, since the command line is split on
			// spaces.
			string[] v = s.Split(',');
			return new Vector3(Number(v[0]), Number(v[1]), Number(v[2]));
		}
		if (type.IsEnum) return Enum.Parse(type, s);
		return Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
	}

	static string Show(object value) {
		// Numbers print with the invariant culture, and null prints as "null".
		return value is IFormattable ? ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture) : value == null ? "null" : value.ToString();
	}
}
