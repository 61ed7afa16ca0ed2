// Stand-in for the aircraft physics kit, not the kit itself: plain, with no aerodynamics. Inputs are
// held; an engine starts while its start button is held, its RPM follows the throttle and its thrust
// pushes the aircraft's Rigidbody forward; Aircraft reads the Rigidbody and the Transform.
using UnityEngine;

public class InputController {
	public enum InputSource { Manual }

	public InputSource Source;
	public float Value { get; private set; }
	public bool ButtonPressed { get; private set; }

	public void SetManualInputMinusOneToOne(float value) { Value = Mathf.Clamp(value, -1, 1); }
	public void SetManualInputButtonPressed(bool pressed) { ButtonPressed = pressed; }
}

public class ControlSurface : MonoBehaviour {
	public InputController Controller = new InputController();
}

public class SteerableNosewheel : MonoBehaviour {
	public InputController Controller = new InputController();
}

public class Engine : MonoBehaviour {
	public enum EngineState { Off, Running }

	public EngineState CurrentEngineState;
	public float ForceAtMaxRPM;
	public float IdleRPM = 800;
	public float MaxRPM = 2700;
	public InputController ThrottleController = new InputController();
	public InputController EngineStartController = new InputController();

	/// <summary>0 while off; from IdleRPM to MaxRPM by the throttle while running.</summary>
	public float GetRPM() {
		if (CurrentEngineState == EngineState.Off) return 0;
		return IdleRPM + (MaxRPM - IdleRPM) * Mathf.Clamp(ThrottleController.Value, 0, 1);
	}

	void FixedUpdate() {
		if (CurrentEngineState == EngineState.Off && EngineStartController.ButtonPressed) {
			CurrentEngineState = EngineState.Running;
		}
		Rigidbody body = gameObject.GetComponentInParent<Rigidbody>();
		if (body) body.AddRelativeForce(Vector3.forward * ForceAtMaxRPM * GetRPM() / MaxRPM);
	}
}

public class Aircraft : MonoBehaviour {
	public float GetAirspeedKnots() { return rigidbody.velocity.magnitude * 1.943844f; }
	public float GetAltitude() { return transform.position.y * 3.28084f; }
	public float GetRateOfClimbFPM() { return rigidbody.velocity.y * 196.8504f; }
	public float GetHeadingDegrees() { return transform.eulerAngles.y; }
	/// <summary>-180..180.</summary>
	public float GetBankDegrees() {
		float z = transform.eulerAngles.z;
		return z > 180 ? z - 360 : z;
	}
}
