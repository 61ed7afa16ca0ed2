/*
 * Drives the player aircraft. Each frame it feeds throttle, flap, yoke, rudder and brake values
 * from gameplayControl into the engines, control surfaces, nosewheel and wheel colliders, then
 * burns fuel, recomputes rigidbody mass and redraws the HUD text, needles and attitude indicator.
 * Awake finds the HUD images by name and the "GENERAL" and "DATA" objects, so these must be in the
 * scene. Hard collisions and the deep-water sensor call crash, which stops the engines and hands
 * off to controlScript.handleCrash. damageEngine, controlFail and resetFailures let other code
 * inject and clear failures, and the right engine is touched only when numberOfEngines is 2.
 */
using UnityEngine;
using UnityEngine.UI;


public class myAircraft : MonoBehaviour {
	public string typeName;
	/// <summary>
	/// Mass is emptyWeight + fuelOnBoard + cargoOnBoard, so fuel and cargo are kept in the same
	/// units as mass.
	/// </summary>
	public float emptyWeight;
	public float maxFuel;
	public float maxCargo;
	public float fuelConsumption;
	/// <summary>
	/// Full-health ForceAtMaxRPM for each engine; damageEngine scales it by a percentage and
	/// resetFailures restores it.
	/// </summary>
	public int enginePower;
	/// <summary>
	/// Only the value 2 brings in rightEngine; any other value flies on leftEngine alone.
	/// </summary>
	public int numberOfEngines;
	public float fuelOnBoard;
	public float cargoOnBoard;

	public float camDistance;
	public float camHeight;
	public float shadowSize;

	public Text txt_fuel;
	public Text txt_speed;
	public Text txt_altitude;
	public GameObject obj_vsNeedle;
	public GameObject obj_headingNeedle;
	public GameObject obj_targetNeedle;
	public GameObject obj_attitudeBase;
	public GameObject obj_attitudePlane;
	public GameObject obj_targetH;
	/// <summary>
	/// Screen position of the attitude plane image, captured in Awake; Update adds pitch offsets to
	/// its y.
	/// </summary>
	Vector3 attitudeOriginPos;
	public float heading;
	public Transform target;
	public Transform indicator;
	
	public GameObject obj_navLights;
	public Light landingLight;

	public ControlSurface leftAeleron;
	public ControlSurface rightAeleron;
	public ControlSurface leftFlap;
	public ControlSurface rightFlap;
	public ControlSurface leftElevator;
	public ControlSurface rightElevator;
	public ControlSurface rudder;
	public Engine leftEngine;
	public Engine rightEngine;
	public SteerableNosewheel noseWheel;
	public WheelCollider wcNose;
	public WheelCollider wcLeft;
	public WheelCollider wcRight;

	/// <summary>
	/// The engine flags are set by controlFail codes 8 and 9, and while they are true Update forces
	/// that engine off every frame.
	/// </summary>
	public bool failLeftAeleron;
	public bool failRightAeleron;
	public bool failLeftFlap;
	public bool failRightFlap;
	public bool failLeftElevator;
	public bool failRightElevator;
	public bool failRudder;
	public bool failLeftEngine;
	public bool failRightEngine;

	/// <summary>
	/// Set once by the deep-water trigger; it blocks a second water crash and makes Update damp
	/// vertical speed.
	/// </summary>
	public bool waterCrash;
	public bool isCrashed;
	public ParticleSystem engineSmoke1;
	public ParticleSystem engineSmoke2;
	public Transform camPosNose;

	/// <summary>
	/// Smoothed yoke deflection built by setYoke from the joystick or from tilt.
	/// </summary>
	float yokeX;
	float yokeY;
	Aircraft aircraftScript;
	gameplayControl controlScript;
	DATA dataScript;
	/// <summary>
	/// Copies of the left wheel's friction curves, taken in Start. WheelFrictionCurve is a struct,
	/// so edits only take effect when assigned back to the wheels, as the brake code does.
	/// </summary>
	WheelFrictionCurve fw_WFC;
	WheelFrictionCurve sw_WFC;

	void Awake () {
		aircraftScript = GetComponent<Aircraft>();
		// HUD elements are looked up by exact object name.
		txt_fuel = GameObject.Find ("Text_Fuel").GetComponent<Text> ();
		txt_altitude = GameObject.Find ("Text_Altitude").GetComponent<Text> ();
		txt_speed = GameObject.Find ("Text_Speed").GetComponent<Text> ();
		obj_vsNeedle = GameObject.Find ("Image_VSNeedle");
		obj_headingNeedle = GameObject.Find ("Image_Heading");
		obj_targetNeedle = GameObject.Find ("Image_Target");
		obj_attitudeBase = GameObject.Find ("Image_Attitude");
		obj_attitudePlane = GameObject.Find ("Image_AttitudePlane");
		// Captured before Update has applied any pitch offset.
		attitudeOriginPos = obj_attitudePlane.transform.position;
		obj_targetH = GameObject.Find ("Image_TargetH");
		controlScript = GameObject.Find ("GENERAL").GetComponent<gameplayControl>();
		dataScript = GameObject.Find ("DATA").GetComponent<DATA>();
		yokeX = 0f;
		yokeY = 0f;
	}

	// Use this for initialization
	void Start () {

		// Recomputes mass every 2 s, starting 2 s after Start, alongside the per-frame call in
		// Update.
		InvokeRepeating ("calculateMass", 2.0f, 2.0f);
		leftEngine.ForceAtMaxRPM = enginePower;
		if (numberOfEngines == 2) {
			rightEngine.ForceAtMaxRPM = enginePower;	
		}

		waterCrash = false;
		isCrashed = false;

		// In the editor, ailerons, elevators, rudder and nosewheel keep their configured input
		// source. On device every surface is set to Manual so setDynamicsControls can drive it.
		if (Application.isEditor) {
			leftEngine.ThrottleController.Source = InputController.InputSource.Manual;
			if (numberOfEngines == 2) {
				rightEngine.ThrottleController.Source = InputController.InputSource.Manual;
			}
			leftFlap.Controller.Source = InputController.InputSource.Manual;
			rightFlap.Controller.Source = InputController.InputSource.Manual;
			leftEngine.EngineStartController.Source = InputController.InputSource.Manual;
			if (numberOfEngines == 2) {
				rightEngine.EngineStartController.Source = InputController.InputSource.Manual;
			}
		} else {
			leftEngine.ThrottleController.Source = InputController.InputSource.Manual;
			if (numberOfEngines == 2) {
				rightEngine.ThrottleController.Source = InputController.InputSource.Manual;
			}
			leftEngine.EngineStartController.Source = InputController.InputSource.Manual;
			if (numberOfEngines == 2) {
				rightEngine.EngineStartController.Source = InputController.InputSource.Manual;
			}
			leftFlap.Controller.Source = InputController.InputSource.Manual;
			rightFlap.Controller.Source = InputController.InputSource.Manual;
			leftAeleron.Controller.Source = InputController.InputSource.Manual;
			rightAeleron.Controller.Source = InputController.InputSource.Manual;
			rightElevator.Controller.Source = InputController.InputSource.Manual;
			leftElevator.Controller.Source = InputController.InputSource.Manual;
			rudder.Controller.Source = InputController.InputSource.Manual;
			noseWheel.Controller.Source = InputController.InputSource.Manual;
		}

		// Free flight has no target, so the target needle and height arrow are hidden.
		if (DATA.levelType == "free") {
			if (obj_targetNeedle) { obj_targetNeedle.SetActive(false); }
			if (obj_targetH) { obj_targetH.SetActive(false); }
		}

		fw_WFC = wcLeft.forwardFriction;
		sw_WFC = wcLeft.sidewaysFriction;
	}
	
	// Update is called once per frame
	void Update () {
		// Controls are applied first, then mass and fuel, then the HUD reads the resulting state.
		setDynamicsControls();
		calculateMass();
		burnFuel();

		// Shows the fuel left as a percentage, e.g. 30 of 120 prints "Fuel: 25.00%".
		txt_fuel.text = "Fuel: " + (fuelOnBoard/maxFuel * 100).ToString("F2") + "%";
		txt_speed.text = "Speed: " + aircraftScript.GetAirspeedKnots().ToString("F2") + "kts";
		txt_altitude.text = "Altitude: " + aircraftScript.GetAltitude().ToString("F2") + "ft";
		// The needle turns 1 degree per 500 ft/min, negative z for a climb: 1000 ft/min gives -2
		// degrees.
		obj_vsNeedle.transform.rotation = Quaternion.Euler (0 , 0, -aircraftScript.GetRateOfClimbFPM()/500);
		obj_headingNeedle.transform.rotation = Quaternion.Euler (0, 0, aircraftScript.GetHeadingDegrees());
		obj_attitudeBase.transform.rotation = Quaternion.Euler (0, 0, -aircraftScript.GetBankDegrees());
		// eulerAngles.x runs 0 to 360, with nose-up just under 360 and nose-down just above 0.
		// Nose-up within 30 degrees raises the plane image by half the pitch (x = 350 gives +5),
		// and steeper nose-up caps at +15. Nose-down mirrors this down to -15. From 90 to 270, and
		// at exactly 0, 30 or 330, it returns to the origin.
		if (gameObject.transform.eulerAngles.x > 330) {
			obj_attitudePlane.transform.position = new Vector3(obj_attitudePlane.transform.position.x, attitudeOriginPos.y + (360-gameObject.transform.eulerAngles.x)/2, obj_attitudePlane.transform.position.z);
		} else if (gameObject.transform.eulerAngles.x > 270 && gameObject.transform.eulerAngles.x < 330) {
			obj_attitudePlane.transform.position = new Vector3(obj_attitudePlane.transform.position.x, attitudeOriginPos.y + 15, obj_attitudePlane.transform.position.z);
		} else if (gameObject.transform.eulerAngles.x > 0 && gameObject.transform.eulerAngles.x < 30) {
			obj_attitudePlane.transform.position = new Vector3(obj_attitudePlane.transform.position.x, attitudeOriginPos.y - gameObject.transform.eulerAngles.x / 2, obj_attitudePlane.transform.position.z);
		} else if (gameObject.transform.eulerAngles.x > 30 && gameObject.transform.eulerAngles.x < 90) {
			obj_attitudePlane.transform.position = new Vector3(obj_attitudePlane.transform.position.x, attitudeOriginPos.y - 15, obj_attitudePlane.transform.position.z);
		} else {
			obj_attitudePlane.transform.position = new Vector3(obj_attitudePlane.transform.position.x, attitudeOriginPos.y, obj_attitudePlane.transform.position.z);
		}
		
		if (target != null) {
			indicator.LookAt (target);
			// The needle shows the target's bearing relative to the nose: indicator yaw 100 with
			// aircraft yaw 70 gives 330, i.e. 30 degrees clockwise.
			obj_targetNeedle.transform.rotation = Quaternion.Euler(0, 0, 360-(indicator.rotation.eulerAngles.y - transform.rotation.eulerAngles.y));
			
			// The up/down arrow appears only when the target is more than 35 units above or below:
			// rotation 0 for above, 180 for below.
			if (target.position.y - gameObject.transform.position.y < 35 && target.position.y - gameObject.transform.position.y > -35) {
				obj_targetH.SetActive(false);
			} else {
				obj_targetH.SetActive(true);	
				if (target.position.y > gameObject.transform.position.y) {
					obj_targetH.transform.rotation = Quaternion.Euler(0, 0, 0);
				} else {
					obj_targetH.transform.rotation = Quaternion.Euler(0, 0, 180);
				}
			}
		}


		if (waterCrash) {
			// After a water crash, pushes against vertical velocity in proportion to mass: mass
			// 1000 sinking at 2 gets 16000 upward.
			rigidbody.AddForce(new Vector3(0, -rigidbody.velocity.y * gameObject.rigidbody.mass * 8));
		}
		// Reapplied every frame so a failed engine stays off even if ignition is pressed.
		if (failLeftEngine) { leftEngine.CurrentEngineState = Engine.EngineState.Off; }
		if (numberOfEngines == 2) {
			if (failRightEngine) { rightEngine.CurrentEngineState = Engine.EngineState.Off; }
		}

		// Above 5000 altitude, a downward force in the aircraft's own frame equal to the altitude
		// value grows with height, e.g. 6000 down at 6000.
		if (aircraftScript.GetAltitude () > 5000) {
			rigidbody.AddRelativeForce(Vector3.down * aircraftScript.GetAltitude());
		}
	}

	void burnFuel () { 
		if (!controlScript.gamePaused) {
			// Burns fuelConsumption * RPM / 1000 per engine each second, whatever the frame rate.
			// With a consumption of 0.5 at 2000 RPM, that is 1 per second.
			fuelOnBoard = fuelOnBoard - (fuelConsumption * leftEngine.GetRPM() / 1000 * Time.deltaTime);
			if (numberOfEngines == 2) {
				fuelOnBoard = fuelOnBoard - (fuelConsumption * rightEngine.GetRPM() / 1000 * Time.deltaTime);	
			}
		}
		
		// Runs even while paused: below 1 unit, the engines stop, fuel is snapped to 0 and both
		// ignition toggles are cleared.
		if (fuelOnBoard < 1) {
			leftEngine.CurrentEngineState = Engine.EngineState.Off;
			if (numberOfEngines == 2) {
				rightEngine.CurrentEngineState = Engine.EngineState.Off;	
			}
			fuelOnBoard = 0;
			controlScript.tog_ignitionEngine1.isOn = false;
			controlScript.tog_ignitionEngine2.isOn = false;
		}
	}

	// TARGET INDICATION

	public void setTarget (Transform newTarget) {
		target = newTarget;
	}

	// AIRCRAFT CALCULATIONS

	void calculateMass () {
		// Called both from Update and from the repeating invoke set up in Start.
		rigidbody.mass = emptyWeight + fuelOnBoard + cargoOnBoard;
	}

	public void setlandingLights (bool val) {
		if (val) {
			landingLight.enabled = true;
		} else {
			landingLight.enabled = false;	
		}
	} // setlandingLights ()

	public void setNavLights (bool val) {
		if (val) {
			obj_navLights.SetActive(true);
		} else {
			obj_navLights.SetActive(false);
		}
	} // setNavLights ()

	public void resetFailures () {
		leftEngine.ForceAtMaxRPM = enginePower;
		if (numberOfEngines == 2) {
			rightEngine.ForceAtMaxRPM = enginePower;
		}
		
		leftAeleron.enabled = true;
		rightAeleron.enabled = true;
		leftFlap.enabled = true;
		rightFlap.enabled = true;
		leftElevator.enabled = true;
		rightElevator.enabled = true;
		rudder.enabled = true;
		failLeftEngine = false;
		failRightEngine = false;
		engineSmoke1.Stop ();
		engineSmoke2.Stop ();
	} // resetFailures ()

	/// <summary>
	/// reducedPower is a percentage of full power in integer math: enginePower 3000 at 40 gives
	/// 1200. Any engineNo other than 1 hits the right engine.
	/// </summary>
	public void damageEngine (int reducedPower, int engineNo) {
		if (engineNo == 1) {
			leftEngine.ForceAtMaxRPM = enginePower * reducedPower / 100;
			engineSmoke1.Play ();
		} else {
			rightEngine.ForceAtMaxRPM = enginePower * reducedPower / 100;
			engineSmoke2.Play();
		}
	} // damageEngine ()

	/// <summary>
	/// Codes 1 to 7 disable one control surface and 8 to 9 fail an engine; other codes do nothing.
	/// resetFailures re-enables all of them.
	/// </summary>
	public void controlFail (int code) {
		if (code == 1) {
			leftAeleron.enabled = false;
		} else if (code == 2) {
			rightAeleron.enabled = false;
		} else if (code == 3) {
			leftFlap.enabled = false;
		} else if (code == 4) {
			rightFlap.enabled = false;
		} else if (code == 5) {
			leftElevator.enabled = false;
		} else if (code == 6) {
			rightElevator.enabled = false;
		} else if (code == 7) {
			rudder.enabled = false;
		} else if (code == 8) {
			engineSmoke1.Play();
			failLeftEngine = true;
		} else if (code == 9) {
			engineSmoke2.Play();
			failRightEngine = true;
		}
	} // controlFail ()

	public void crash () {
		// In a mission, the height arrow is shown after a crash.
		if (DATA.levelType == "mission") {
			obj_targetH.SetActive(true);
		}
		leftEngine.CurrentEngineState = Engine.EngineState.Off;
		if (numberOfEngines == 2) {
			rightEngine.CurrentEngineState = Engine.EngineState.Off;	
		}
		engineSmoke1.Play ();
		if (numberOfEngines == 2) {
			engineSmoke2.Play ();
		}
		// isCrashed is set before handleCrash so the collision handler will not crash again.
		isCrashed = true;
		controlScript.handleCrash();
	} // crash ()

	public void positionAircraft () {
		transform.position = controlScript.startPos.position;
	} // positionAircraft ()

	/// <summary>
	/// Deflection moving outward eases at Lerp rate 2 per second and return toward center at 8. At
	/// 60 fps that closes about 3% of the gap per frame outward and about 13% inward. Tilt scales
	/// acceleration by 1.3 and clamps it to -1..1, so about 0.77 g of tilt already gives full
	/// deflection; pitch uses -z.
	/// </summary>
	void setYoke () {
		if (DATA.optSteerMode == 0) {
			if (controlScript.joystickRight.position.x > 0 && controlScript.joystickRight.position.x > yokeX) {
				yokeX = Mathf.Lerp(yokeX, controlScript.joystickRight.position.x, Time.deltaTime * 2.0f);
			} else if (controlScript.joystickRight.position.x < 0 && controlScript.joystickRight.position.x < yokeX) {
				yokeX = Mathf.Lerp(yokeX, controlScript.joystickRight.position.x, Time.deltaTime * 2.0f);
			} else {
				yokeX = Mathf.Lerp(yokeX, controlScript.joystickRight.position.x, Time.deltaTime * 8.0f);
			}
			
			
			if (controlScript.joystickRight.position.y > 0 && controlScript.joystickRight.position.y > yokeY) {
				yokeY = Mathf.Lerp(yokeY, controlScript.joystickRight.position.y, Time.deltaTime * 2.0f);
			} else if (controlScript.joystickRight.position.y < 0 && controlScript.joystickRight.position.y < yokeY) {
				yokeY = Mathf.Lerp(yokeY, controlScript.joystickRight.position.y, Time.deltaTime * 2.0f);
			} else {
				yokeY = Mathf.Lerp(yokeY, controlScript.joystickRight.position.y, Time.deltaTime * 8.0f);
			}
		} else {
			if (Mathf.Clamp(Input.acceleration.x * 1.3f, -1f, 1f) > 0 && Mathf.Clamp(Input.acceleration.x * 1.3f, -1f, 1f) > yokeX) {
				yokeX = Mathf.Lerp(yokeX, Mathf.Clamp(Input.acceleration.x * 1.3f, -1f, 1f), Time.deltaTime * 2.0f);
			} else if (Mathf.Clamp(Input.acceleration.x * 1.3f, -1f, 1f) < 0 && Mathf.Clamp(Input.acceleration.x * 1.3f, -1f, 1f) < yokeX) {
				yokeX = Mathf.Lerp(yokeX, Mathf.Clamp(Input.acceleration.x * 1.3f, -1f, 1f), Time.deltaTime * 2.0f);
			} else {
				yokeX = Mathf.Lerp(yokeX, Mathf.Clamp(Input.acceleration.x * 1.3f, -1f, 1f), Time.deltaTime * 8.0f);
			}
			
			
			if (Mathf.Clamp(-Input.acceleration.z * 1.3f, -1f, 1f) > 0 && Mathf.Clamp(-Input.acceleration.z * 1.3f, -1f, 1f) > yokeY) {
				yokeY = Mathf.Lerp(yokeY, Mathf.Clamp(-Input.acceleration.z * 1.3f, -1f, 1f), Time.deltaTime * 2.0f);
			} else if (Mathf.Clamp(-Input.acceleration.z * 1.3f, -1f, 1f) < 0 && Mathf.Clamp(-Input.acceleration.z * 1.3f, -1f, 1f) < yokeY) {
				yokeY = Mathf.Lerp(yokeY, Mathf.Clamp(-Input.acceleration.z * 1.3f, -1f, 1f), Time.deltaTime * 2.0f);
			} else {
				yokeY = Mathf.Lerp(yokeY, Mathf.Clamp(-Input.acceleration.z * 1.3f, -1f, 1f), Time.deltaTime * 8.0f);
			}	
		}
	} // setYoke ()

	void setDynamicsControls () {
		// Throttles, flaps, ignition and brakes are applied on every platform; yoke, rudder and
		// nosewheel only outside the editor.
		leftEngine.ThrottleController.SetManualInputMinusOneToOne (controlScript.throttleValue1);
		if (numberOfEngines == 2) {
			rightEngine.ThrottleController.SetManualInputMinusOneToOne (controlScript.throttleValue2);
		}
		leftFlap.Controller.SetManualInputMinusOneToOne (controlScript.flapsValue);
		rightFlap.Controller.SetManualInputMinusOneToOne (controlScript.flapsValue);

		if (!Application.isEditor) {
			setYoke();

			if (DATA.optSteerMode == 0) {
				leftAeleron.Controller.SetManualInputMinusOneToOne (yokeX);
				rightAeleron.Controller.SetManualInputMinusOneToOne (yokeX);
				leftElevator.Controller.SetManualInputMinusOneToOne (yokeY);
				rightElevator.Controller.SetManualInputMinusOneToOne (yokeY);
			} else {
				// In tilt mode, the surfaces take the clamped tilt directly rather than the
				// smoothed yoke.
				leftAeleron.Controller.SetManualInputMinusOneToOne (Mathf.Clamp(Input.acceleration.x * 1.3f, -1f, 1f));
				rightAeleron.Controller.SetManualInputMinusOneToOne (Mathf.Clamp(Input.acceleration.x * 1.3f, -1f, 1f));
				leftElevator.Controller.SetManualInputMinusOneToOne (Mathf.Clamp(-Input.acceleration.z * 1.3f, -1f, 1f));
				rightElevator.Controller.SetManualInputMinusOneToOne (Mathf.Clamp(-Input.acceleration.z * 1.3f, -1f, 1f));
			}

			// The left joystick's x drives both rudder and nosewheel, so taxi steering and yaw
			// move together.
			rudder.Controller.SetManualInputMinusOneToOne (controlScript.joystickLeft.position.x);
			noseWheel.Controller.SetManualInputMinusOneToOne (controlScript.joystickLeft.position.x);
		}
		
		if (controlScript.brakeValue) {
			// At or below 4 knots, the brakes hold with torque 200000 and friction stiffness
			// 100000. Above that, torque is 2200 divided by speed, so braking weakens as speed
			// grows: 20 knots gives 110 and 100 knots gives 22.
			if (aircraftScript.GetAirspeedKnots() <= 4) {
				wcLeft.brakeTorque = 200000;
				wcRight.brakeTorque = 200000;
				fw_WFC.stiffness = 100000;
				sw_WFC.stiffness = 100000;
				wcLeft.forwardFriction = fw_WFC;
				wcRight.forwardFriction = fw_WFC;
				wcLeft.sidewaysFriction = sw_WFC;
				wcRight.sidewaysFriction = sw_WFC;
			} else {
				wcLeft.brakeTorque = 2200/aircraftScript.GetAirspeedKnots();
				wcRight.brakeTorque = 2200/aircraftScript.GetAirspeedKnots();
				fw_WFC.stiffness = 10000;
				sw_WFC.stiffness = 8000;
				wcLeft.forwardFriction = fw_WFC;
				wcRight.forwardFriction = fw_WFC;
				wcLeft.sidewaysFriction = sw_WFC;
				wcRight.sidewaysFriction = sw_WFC;
			}
			// With both main wheels grounded and forward speed in the local frame above 2, a
			// constant 4000 backward force adds to the brakes.
			if (wcLeft.isGrounded && wcRight.isGrounded) {
				if (transform.InverseTransformDirection(rigidbody.velocity).z > 2) {
					rigidbody.AddRelativeForce(Vector3.back * 4000);
				}
			}
		} else {
			wcLeft.brakeTorque = 0;
			wcRight.brakeTorque = 0;
		}

		// The ignition button state is forwarded every frame, not only on change.
		leftEngine.EngineStartController.SetManualInputButtonPressed (controlScript.ignitionONE1);
		if (numberOfEngines == 2) {
			rightEngine.EngineStartController.SetManualInputButtonPressed (controlScript.ignitionONE2);
		}

	} // setDynamicsControls ()

	void OnCollisionEnter(Collision collision) {
		print (collision.relativeVelocity.magnitude);
		// Any ControlSurface that is hit is disabled at any speed. A non-wheel contact above 5
		// relative speed crashes, except on "tailBuffer", and only while not crashed already.
		foreach( ContactPoint contact in collision.contacts) {
			if (contact.thisCollider.gameObject.GetComponent<ControlSurface> () != null) {
				contact.thisCollider.gameObject.GetComponent<ControlSurface>().enabled = false;
			}
			
			if (contact.thisCollider.gameObject.GetComponent<WheelCollider> () == null) {

				if (collision.relativeVelocity.magnitude > 5) {
					// The isCrashed check means the first hard hit crashes and later contacts do
					// not.
					if (contact.thisCollider.gameObject.name != "tailBuffer" && !isCrashed) {
						crash();
						print (collision.gameObject.name);
					}
				}
			}
		}
	} // OnCollisionEnter ()

	void OnTriggerEnter(Collider other){
		if (other.gameObject.layer == 4) {
			print ("splaaaaash");
		}
		// Deep water cuts speed to a fifth and spin to a thirtieth, crashes, and sets waterCrash
		// so the sensor fires once. The camera is then detached from SmoothFollow and parked at
		// camPos.
		if (other.gameObject.name == "waterDeepSensor" && !waterCrash) {
			print ("whipeout "+ rigidbody.velocity.magnitude);
			rigidbody.velocity = rigidbody.velocity / 5;
			rigidbody.angularVelocity = rigidbody.angularVelocity / 30;
			crash();
			waterCrash = true;
			controlScript.mainCamera.gameObject.GetComponent<SmoothFollow>().enabled = false;
			controlScript.mainCamera.transform.position = controlScript.camPos.position;
			controlScript.mainCamera.transform.rotation = controlScript.camPos.rotation;
		}
	} // OnTriggerEnter ()

}
