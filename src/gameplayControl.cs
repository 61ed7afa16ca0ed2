/*
 * Runs one flight scene. On Start it reads the level type and mission index from the static DATA
 * fields, parses that mission's underscore-separated objective and target lists, spawns the
 * aircraft from Resources at a named start point, and sets sky, fog and water reflections. UI
 * callbacks write throttle, flap and brake values into public fields, switch lights and engines on
 * the current aircraft, and move the camera between a SmoothFollow chase view and a nose view
 * parented to the aircraft. Mission progress is held in missionStage, which indexes
 * activeObjectives and activeTargets in step. nextMission and restartMission respawn the aircraft
 * by retagging the old one before initializeAircraft searches for the "Player" tag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class gameplayControl : MonoBehaviour {
	
	
	/// <summary>
	/// Throttle per engine, written by the slider callbacks; when lockedThrottles is true, setting
	/// either one copies the value into the other.
	/// </summary>
	public float throttleValue1 = 0.0F;
	public float throttleValue2 = 0.0F;
	public float flapsValue = 0.0F;
	/// <summary>
	/// Starts true, so the brake is set until the UI calls setBrakes.
	/// </summary>
	public bool brakeValue = true;
	
	public bool lockedThrottles = true;
	
	/// <summary>
	/// Raised by startEngine1 and cleared by holdIgnitionSwitch once its wait ends; ignitionONE2
	/// does the same for engine 2.
	/// </summary>
	public bool ignitionONE1 = false;
	public bool ignitionONE2 = false;
	
	public Joystick  joystickLeft;
	public Joystick  joystickRight;
	
	public myAircraft currentAircraft;

	public Transform startPos; /* for free flight start position */
	
	public Toggle tog_throttleLock;
	
	public Slider sld_throttle;
	public Slider sld_throttle1;
	public Slider sld_throttle2;
	public Slider sld_flaps;
	
	public GameObject obj_pnlMissionStart;
	public Button btn_acceptMission;
	public Text txt_missionStart;
	
	public GameObject obj_pnlMissionEnd;
	public Button btn_nextMission;
	
	public GameObject obj_pnlAircraftControls;
	public Toggle tog_ignitionEngine1;
	public Toggle tog_ignitionEngine2;
	public Toggle tog_navLights;
	public Toggle tog_lights;
	
	public GameObject obj_pnlCrash;
	public Button btn_resetMission;
	
	public GameObject obj_pnlPause;
	
	public Text txt_currentObjective;
	
	public Camera mainCamera;
	/// <summary>
	/// Either "follow" or "nose"; Update, switchCamera, rotateCamera, nextMission and
	/// restartMission compare it as a string, so any other value makes those checks do nothing.
	/// </summary>
	private string camState = "follow";
	public SmoothFollow camScript;
	public Transform camPos;
	
	public bool gamePaused = false;
	



	/* Private variables*/
	private int currentObjective;
	/// <summary>
	/// Index shared by activeObjectives and activeTargets, so activeTargets needs at least as many
	/// entries as activeObjectives for nextMissionStage to stay in range.
	/// </summary>
	private int missionStage;
	/// <summary>
	/// Each entry is an index into dataScript.objectivesText.
	/// </summary>
	private int[] activeObjectives; /* store current mission objectives. Loaded from DATA */
	/// <summary>
	/// Each entry is an index into allTargets.
	/// </summary>
	private int[] activeTargets; /* store current mission target locations. Loaded from DATA */
	
	public GameObject[] allTargets; /* holds all targets. Set Inactive or Active depending on the mission */

	/// <summary>
	/// Indexed by DATA.missionNum, so entry n belongs to mission n.
	/// </summary>
	public GameObject[] missionObjects; /* container for static mission objects, like rocket launchpads */
	
	public TOD_Sky skyScript;
	public TOD_Weather weatherScript;
	public Material mtl_water;
	public Material mtl_waterE;
	public Texture cubeMap_fair;
	public Texture cubeMap_clear;
	public Texture cubeMap_overcast;
	
	public GameObject obj_targetH; /* target height arrow, shown again before a new aircraft is spawned and looks it up */
	
	/// <summary>
	/// Found by the scene object name "DATA" in Awake; the mission tables are read through it,
	/// while the level type and mission index are static fields on DATA.
	/// </summary>
	private DATA dataScript;
	public AudioSource snd_Wp;
	public AudioSource snd_Gun;
	
	void Awake () {
		// The scene runs at 0.7 time scale; pauseGame resumes to this same value, so the two must
		// be kept equal.
		Time.timeScale = 0.7F;
		// AudioListener.pause is global, so a pause left on from an earlier scene would otherwise
		// carry into this one.
		AudioListener.pause = false;
		dataScript = GameObject.Find("DATA").GetComponent<DATA>();
		// Child objects are looked up by exact name; if one is missing, Find returns null and
		// GetComponent throws here.
		tog_ignitionEngine1 = obj_pnlAircraftControls.transform.Find("Toggle_Engine1").GetComponent<Toggle>();
		tog_ignitionEngine2 = obj_pnlAircraftControls.transform.Find("Toggle_Engine2").GetComponent<Toggle>();
		tog_navLights = obj_pnlAircraftControls.transform.Find("Toggle_NavLights").GetComponent<Toggle>();
		tog_lights = obj_pnlAircraftControls.transform.Find("Toggle_LandingLights").GetComponent<Toggle>();
		
		tog_ignitionEngine1.interactable = true;
		tog_ignitionEngine2.interactable = true;
	}
	
	// Use this for initialization
	void Start () {
		Time.timeScale = 0.7F;
		
		gamePaused = false;
		lockedThrottles = true;
		
		/* deactivate all mission models and pads */
		foreach ( GameObject model in missionObjects ) {
			// All mission objects are hidden first; in a mission only the one at DATA.missionNum
			// is shown again below.
			model.SetActive(false);
		}
		
		
		// With no level type set, the start panel is shown but no objectives are loaded, and
		// initializeAircraft takes its free-flight branch.
		if ( DATA.levelType == null ) {
			obj_pnlMissionStart.SetActive(true);
		}
		
		if ( DATA.levelType == "mission" ) {
			/* activate mission start panel */
			obj_pnlMissionStart.SetActive(true);
			
			
			/* save active objectives and their order */
			string[] missionObjArr = dataScript.missionObjectives[DATA.missionNum].Split('_');
			// For example, "2_5_3" splits into three parts and becomes {2, 5, 3}. A part that is
			// not an integer, including the single empty part from an empty string, makes
			// Convert.ToInt32 throw.
			activeObjectives = new int[ missionObjArr.Length ];
			for (int j = 0; j < missionObjArr.Length; j++) {
				activeObjectives[j] = System.Convert.ToInt32(missionObjArr[j]);
			}
			
			/* save active target order */
			missionObjArr = dataScript.missionTargetPos[DATA.missionNum].Split('_');
			activeTargets = new int[ missionObjArr.Length ];
			for (int p = 0; p <  missionObjArr.Length; p++) {
				activeTargets[p] = System.Convert.ToInt32(missionObjArr[p]);
			}

			/* start first mission objectives */
			missionStage = 0;
			// The objective text for the first stage, before any call to nextMissionStage.
			txt_currentObjective.text = dataScript.objectivesText[ activeObjectives[missionStage] ];
			

			/* deactivate all targets */
			foreach ( GameObject model1 in allTargets ) {
				// Only the target for stage 0 is left active; later targets are shown one at a
				// time by nextMissionStage.
				model1.SetActive(false);
			}
			/* activate next mission stage target(s) */
			allTargets[ activeTargets[0] ].SetActive(true);

			/* activate mission objects for current mission */
			missionObjects[ DATA.missionNum ].SetActive(true);
			
		}
		
		// Must run after activeTargets is filled, because mission spawning hands the first target
		// to the aircraft's target needle.
		initializeAircraft();

		if ( DATA.levelType == "free" ) {
			/* set time of day*/
			skyScript.Cycle.Hour = dataScript.freeTime;
			
			/* set weather conditions */
			if ( dataScript.freeWeather == "Clear" ) {
				// Clear and Fair use fog density 0.0001, and Storm is ten times denser at 0.001.
				// Each preset also swaps the reflection cubemap on both water materials, except
				// for the fallback case, which leaves the cubemap unchanged.
				weatherScript.Weather = TOD_WeatherType.Clear;
				weatherScript.Clouds = TOD_CloudType.None;
				RenderSettings.fogDensity = 0.0001F;
				mtl_water.SetTexture("_Cube", cubeMap_clear);
				mtl_waterE.SetTexture("_Cube", cubeMap_clear);
				
			} else if ( dataScript.freeWeather == "Fair" ) {
				weatherScript.Weather = TOD_WeatherType.Custom;
				weatherScript.Clouds = TOD_CloudType.Scattered;
				RenderSettings.fogDensity = 0.0001F;
				mtl_water.SetTexture("_Cube", cubeMap_fair);
				mtl_waterE.SetTexture("_Cube", cubeMap_fair);
				
			} else if ( dataScript.freeWeather == "Storm") {
				weatherScript.Weather = TOD_WeatherType.Storm;
				RenderSettings.fogDensity = 0.001F;
				
				mtl_water.SetTexture("_Cube", cubeMap_overcast);
				mtl_waterE.SetTexture("_Cube", cubeMap_overcast);
				
				Debug.Log("_Cube");
				
			} else {
				weatherScript.Weather = TOD_WeatherType.Clear;
				RenderSettings.fogDensity = 0.0001F;
			}
			
			Debug.Log(dataScript.freeWeather);
			
			/* init camera */
			mainCamera.transform.rotation = currentAircraft.transform.rotation;
			// In free flight the chase camera is attached at once. In a mission this waits until
			// acceptMission, after the briefing panel is dismissed.
			mainCamera.transform.position = currentAircraft.transform.position;
			mainCamera.gameObject.GetComponent<SmoothFollow>().target = currentAircraft.transform;
			mainCamera.gameObject.GetComponent<SmoothFollow>().enabled = true;

			/* deactivate all targets */
			txt_currentObjective.text = string.Empty;
			// Free flight has no objectives, so the text is cleared and every target is hidden.
			foreach ( GameObject model1 in allTargets ) {
				model1.SetActive(false);
			}
		}
	
	
	
		/* init mission start panel and connect acceptMission function */
		btn_acceptMission.onClick.AddListener(acceptMission);
		
		/* init mission end panel and connect nextMission button to nextMission function */
		btn_nextMission.onClick.AddListener(nextMission);
	
		/* set mission text */
		txt_missionStart.text = dataScript.missionDescription[ DATA.missionNum ];
		
		
		/* disable next mission if current mission is the last one in list*/
		if ( DATA.missionNum == 10 ) {
			// At mission index 10 the button is disabled and given a placeholder label;
			// nextMission repeats this check after each increment.
			btn_nextMission.interactable = false;
			btn_nextMission.gameObject.transform.GetChild(0).GetComponent<Text>().text = "---- -------";
		} else {
			btn_nextMission.interactable = true;
			btn_nextMission.gameObject.transform.GetChild(0).GetComponent<Text>().text = "NEXT MISSION";
		}
		

		
		/* switch between one and two sticks setting */
		if ( DATA.optSteerMode == 1) {
			// Steer mode 1 hides the right stick; the ground push in Update reads only
			// joystickLeft.
			joystickRight.gameObject.SetActive(false);
		}
		
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// The nose view follows the aircraft as its child, so when the camera drops below a height
		// of 1 it is switched back to the chase view.
		if ( mainCamera.transform.position.y < 1F  && camState == "nose") {
			switchCamera();
		}
		
		if (Input.GetKeyDown(KeyCode.Escape)) {
			pauseGame();
		}
		
		
		/* push the aircraft on the ground while its engines are off */
		if ( currentAircraft != null  && !currentAircraft.isCrashed ) {
			
			// With the engine (or, on twins, both engines) off and the speed at or under 2, the
			// left stick's y value pushes the body along its local forward axis at y × 1000. For
			// example, y = 0.5 gives a force of 500 and a negative y pushes backwards.
			if ( currentAircraft.numberOfEngines == 1 ) {
				if ( currentAircraft.leftEngine.CurrentEngineState == Engine.EngineState.Off ) { /* single eng off */
					
					
					if (currentAircraft.GetComponent<Rigidbody>().velocity.magnitude <= 2.0F) {
						currentAircraft.GetComponent<Rigidbody>().AddRelativeForce( Vector3.forward * joystickLeft.position.y * 1000F );      
					}
				}
			} else if ( currentAircraft.numberOfEngines == 2 ) {
				
				if ( currentAircraft.leftEngine.CurrentEngineState == Engine.EngineState.Off && currentAircraft.rightEngine.CurrentEngineState == Engine.EngineState.Off ) {
					if (currentAircraft.GetComponent<Rigidbody>().velocity.magnitude <= 2.0F) {
						currentAircraft.GetComponent<Rigidbody>().AddRelativeForce( Vector3.forward * joystickLeft.position.y * 1000F );
					}
				}
				
			}
		}	
	}

	/* UI CONTROLS */
	
	
	/* selectable from Main Cockpit Panel */
	
	public void setThrottle1( float tValue ) {
		// In locked mode, the engine 2 value and its slider are set to mirror this one.
		throttleValue1 = tValue;
		if (lockedThrottles) {
			throttleValue2 = tValue;
			sld_throttle2.value = tValue;
		}
			
	}
	
	public void setThrottle2(float tValue2) {
		throttleValue2 = tValue2;
		if (lockedThrottles) {
			throttleValue1 = tValue2;
			sld_throttle1.value = tValue2;
		}

	}
	
	public void setFlaps( float fValue ) {
		flapsValue = fValue;
	}
	
	public void setBrakes( bool bValue ) {
		brakeValue = bValue;
	}
	
	
	/* selectable from More >> Panel */
	
	public void lockThrottles( bool lValue ) {
		
		
		lockedThrottles = lValue;
		if (lockedThrottles) {
			// Locking makes engine 1 take engine 2's value; for example, 0.3 and 0.8 both become
			// 0.8.
			throttleValue1 = throttleValue2;
			sld_throttle1.value = throttleValue2;
		}
		
	}
	
	public void setNavLights( bool nlValue ) {
		currentAircraft.setNavLights(nlValue);
	}
	
	public void setLandingLights( bool llValue ) {
		currentAircraft.setlandingLights(llValue);
	}
	
	public void startEngine1( bool sValue ) {
		// Switching on does not change the engine state here. It raises ignitionONE1 and disables
		// the toggle until holdIgnitionSwitch restores it. Switching off sets the left engine to
		// Off at once.
		if (sValue) {
			tog_ignitionEngine1.interactable = false;
			ignitionONE1 = true;
			
			StartCoroutine(holdIgnitionSwitch( tog_ignitionEngine1, 1)); 
			
		} else {
			currentAircraft.leftEngine.CurrentEngineState = Engine.EngineState.Off;
		}
	}
	
	public void startEngine2( bool sValue ) {
		if (sValue) {
			tog_ignitionEngine2.interactable = false;
			ignitionONE2 = true;

			StartCoroutine(holdIgnitionSwitch( tog_ignitionEngine2, 2)); 
		} else {
			// Switching off takes effect at once on the right engine; switching on goes through
			// the same ignition hold as engine 1.
			currentAircraft.rightEngine.CurrentEngineState = Engine.EngineState.Off;
		}
	}
	
	
	
	
	/* equipment functions */
	
	public void switchCamera() {
		// Going to the nose view turns SmoothFollow off and parents the camera to camPosNose, so
		// it moves with the aircraft. Going back unparents it and resets the orbit angle to 0.
		if ( camState == "follow") {
			mainCamera.transform.position =  currentAircraft.camPosNose.position;
			mainCamera.transform.rotation =  currentAircraft.camPosNose.rotation;
			
			camScript.enabled = false;
			mainCamera.transform.parent = currentAircraft.camPosNose.transform;
			camState = "nose";
			
		} else if ( camState == "nose") {
			camScript.enabled = true;
			camScript.rotationPos = 0;
			mainCamera.transform.parent = null;
			camState = "follow";
		}
	}
	
	public void rotateCamera( string dir) {
		if ( camState == "follow") {
			if ( dir == "left" ) {
				// In the chase view, rotationPos steps by 45 degrees within 0–315 and wraps. Left
				// turns 315 into 0, and right turns 0 into 315; for example, 90 turned left
				// becomes 135.
				if ( camScript.rotationPos == 315) {
					camScript.rotationPos = 0;
				} else {
					camScript.rotationPos += 45;
				}
			} else {
				if ( camScript.rotationPos > 0) {
					camScript.rotationPos -= 45;
				} else if (camScript.rotationPos == 0) {
					camScript.rotationPos = 315;
				}
			}
			
		} else if ( camState == "nose") {
			if ( dir == "left" ) {
				// In the nose view the camera turns 45 degrees about its own up axis, with left as
				// -45.
				mainCamera.transform.RotateAround(mainCamera.transform.position, mainCamera.transform.up, -45);
			} else {
				mainCamera.transform.RotateAround(mainCamera.transform.position, mainCamera.transform.up, 45);
			}
		}
		


		
		
	}
	
	public void handleCrash() {
		obj_pnlCrash.SetActive(true);
	}
	
	public void loadMainMenu() {
		// Loads the scene at build index 1.
		Application.LoadLevel(1);
	}
	
	void initializeAircraft() {
		
		// Sliders return to zero so a respawned aircraft does not inherit the previous settings.
		sld_throttle.value = 0.0F;
		sld_throttle1.value = 0.0F;
		sld_throttle2.value = 0.0F;
		sld_flaps.value = 0.0F;
		
		
		/* Spawn aircraft depending on the current level*/
		if (DATA.levelType == "mission") {
			/* set starting point depending on selected mission */
			startPos = GameObject.Find("startPos_" + dataScript.missionStartPos[ DATA.missionNum ].ToString() ).transform;
			
			/* spawn mission aircraft */
			Instantiate(Resources.Load( dataScript.missionAircraft[ DATA.missionNum ] ), startPos.position, startPos.rotation);
			
			/* get current aircraft for mission */
			currentAircraft = GameObject.FindGameObjectWithTag("Player").GetComponent<myAircraft>();
			
			/* set current objective target for the aircraft's target needle */
			currentAircraft.setTarget( allTargets[ activeTargets[0] ].transform );
			
			/* start with lights off */
			tog_navLights.isOn = false;
			// In a mission, the aircraft was found by its "Player" tag rather than by the
			// Instantiate result. That is why callers retag the old aircraft first, and why the
			// prefab must carry that tag.
			tog_lights.isOn = false;
			
			/* SET WEATHER */
			skyScript.Cycle.Hour = dataScript.missionTime[ DATA.missionNum ];
			// The mission weather uses the same presets as free flight, but an unknown string here
			// falls back to clear weather with scattered clouds and the clear cubemap.
			if ( dataScript.missionWeather[ DATA.missionNum ] == "Clear" ) {
				weatherScript.Weather = TOD_WeatherType.Clear;
				weatherScript.Clouds = TOD_CloudType.None;
				RenderSettings.fogDensity = 0.0001F;
				
				mtl_water.SetTexture("_Cube", cubeMap_clear);
				mtl_waterE.SetTexture("_Cube", cubeMap_clear);
				
			} else if ( dataScript.missionWeather[ DATA.missionNum ] == "Fair" ) {
				weatherScript.Weather = TOD_WeatherType.Custom;
				weatherScript.Clouds = TOD_CloudType.Scattered;
				RenderSettings.fogDensity = 0.0001F;

				
				mtl_water.SetTexture("_Cube", cubeMap_fair);
				mtl_waterE.SetTexture("_Cube", cubeMap_fair);
				
			} else if ( dataScript.missionWeather[ DATA.missionNum ] == "Storm") {
				weatherScript.Weather = TOD_WeatherType.Storm;
				RenderSettings.fogDensity = 0.001F;
				mtl_water.SetTexture("_Cube", cubeMap_overcast);
				mtl_waterE.SetTexture("_Cube", cubeMap_overcast);
				
			} else {
				weatherScript.Weather = TOD_WeatherType.Clear;
				weatherScript.Clouds = TOD_CloudType.Scattered;
				RenderSettings.fogDensity = 0.0001F;
				
				mtl_water.SetTexture("_Cube", cubeMap_clear);
				mtl_waterE.SetTexture("_Cube", cubeMap_clear);
			}
			
			// Fuel and cargo come from per-mission tables indexed by DATA.missionNum.
			currentAircraft.fuelOnBoard = dataScript.missionFuel[DATA.missionNum];
			currentAircraft.cargoOnBoard = dataScript.missionCargo[ DATA.missionNum ];
			
		} else {
			
			// The free-flight start point is the object named "startPos_" plus freeLocation, and
			// the new aircraft is again found by its "Player" tag.
			startPos = GameObject.Find("startPos_" + dataScript.freeLocation.ToString() ).transform;
			
			Instantiate(Resources.Load( dataScript.freeAircraft ), startPos.position, startPos.rotation);
			currentAircraft = GameObject.FindGameObjectWithTag("Player").GetComponent<myAircraft>();
			
			// Free flight starts with maxFuel / 1.2; for example, 1200 gives 1000, about 83
			// percent, with no cargo.
			currentAircraft.fuelOnBoard = currentAircraft.maxFuel/1.2F;
			currentAircraft.cargoOnBoard = 0f;
		}
		
		
		/* UI params */
		if ( currentAircraft.numberOfEngines == 1 ) {
			// Single-engine aircraft use the combined throttle slider and get no lock toggle; any
			// other engine count shows the two split sliders and the lock.
			sld_throttle.gameObject.SetActive(true);
			sld_throttle1.gameObject.SetActive(false);
			sld_throttle2.gameObject.SetActive(false);
			tog_throttleLock.gameObject.SetActive(false);
		} else {
			sld_throttle.gameObject.SetActive(false);
			sld_throttle1.gameObject.SetActive(true);
			sld_throttle2.gameObject.SetActive(true);
			tog_throttleLock.gameObject.SetActive(true);
		}
		
		
		// The ignition toggles are set to match the spawned engines' state, so a prefab that
		// starts running shows its switch on.
		if ( currentAircraft.leftEngine.CurrentEngineState == Engine.EngineState.Running) {
			tog_ignitionEngine1.isOn = true;
		} else {
			tog_ignitionEngine1.isOn = false;
		}
		// The engine 2 toggle is shown only when the aircraft has exactly two engines.
		if ( currentAircraft.numberOfEngines == 2 ) {
			tog_ignitionEngine2.gameObject.SetActive(true);
			if ( currentAircraft.rightEngine.CurrentEngineState == Engine.EngineState.Running ) {
				tog_ignitionEngine2.isOn = true;
			} else {
				tog_ignitionEngine2.isOn = false;
			}
		} else {
			tog_ignitionEngine2.gameObject.SetActive(false);
		}
		
		
		
		/* Camera follow params */
		mainCamera.gameObject.GetComponent<SmoothFollow>().distance = currentAircraft.camDistance;
		// The chase distance and height come from the aircraft, so each model sets its own
		// framing.
		mainCamera.gameObject.GetComponent<SmoothFollow>().height = currentAircraft.camHeight; 
		
	}
	
	
	
	
	public void nextMissionStage() {
		// Advances only while a later objective exists. With three objectives, the stage goes 0,
		// 1, 2 and then further calls do nothing. Targets from earlier stages are not hidden here.
		if ( missionStage < activeObjectives.Length - 1 ) {
			/* start next mission objectives */
			missionStage += 1;

			/* activate next mission stage target(s) */
			allTargets[ activeTargets[missionStage] ].SetActive(true);
			
			/* set objective so the target needle points where you want it to go */
			currentAircraft.setTarget( allTargets[ activeTargets[missionStage] ].transform );
			
			/* switch objective text */
			txt_currentObjective.text = dataScript.objectivesText[ activeObjectives[missionStage] ];
			
		}
		
	}
	
	void acceptMission() {
		// In a mission, control begins here: the chase camera starts from the aircraft's pose and
		// follows it.
		obj_pnlMissionStart.SetActive(false);
		
		/* give control to player */
		mainCamera.transform.rotation = currentAircraft.transform.rotation;
		mainCamera.transform.position = currentAircraft.transform.position;
		mainCamera.gameObject.GetComponent<SmoothFollow>().target = currentAircraft.transform;
		mainCamera.gameObject.GetComponent<SmoothFollow>().enabled = true;
	}
	
	void nextMission() {
		// The height arrow is reactivated before the new aircraft spawns.
		obj_targetH.SetActive(true);
		obj_pnlMissionEnd.SetActive(false);
		// The next mission's tables are parsed in the same way as in Start, and the stage restarts
		// at 0.
		DATA.missionNum += 1;
		
		/* set mission text */
		txt_missionStart.text = dataScript.missionDescription[ DATA.missionNum ];
		
		
		/* disable next mission if current mission is the last one in list*/
		if ( DATA.missionNum == 10 ) {
			btn_nextMission.interactable = false;
			btn_nextMission.gameObject.transform.GetChild(0).GetComponent<Text>().text = "---- -------";
		} else {
			btn_nextMission.interactable = true;
			btn_nextMission.gameObject.transform.GetChild(0).GetComponent<Text>().text = "NEXT MISSION";
		}
		
		
		obj_pnlMissionStart.SetActive(true);
		
	
		string[] missionObjArr = dataScript.missionObjectives[DATA.missionNum].Split('_');
		activeObjectives = new int[ missionObjArr.Length ];
		for (int j = 0; j < missionObjArr.Length; j++) {
			activeObjectives[j] = System.Convert.ToInt32(missionObjArr[j]);
		}
		
		missionObjArr = dataScript.missionTargetPos[DATA.missionNum].Split('_');
		activeTargets = new int[ missionObjArr.Length ];
		for (int j = 0; j < missionObjArr.Length; j++) {
			activeTargets[j] = System.Convert.ToInt32(missionObjArr[j]);
		}
		
		missionStage = 0;
		txt_currentObjective.text = dataScript.objectivesText[ activeObjectives[missionStage] ];
		
		/* deactivate all targets */
		foreach ( GameObject model in allTargets ) {
			model.SetActive(false);
		}
		/* activate next mission stage target(s) */
		allTargets[ activeTargets[0] ].SetActive(true);
		/* swap mission objects to the next mission */
		missionObjects[ DATA.missionNum - 1 ].SetActive(false);
		// The previous mission's object, at index missionNum - 1, is hidden and the new mission's
		// object is shown.
		missionObjects[ DATA.missionNum ].SetActive(true);
		
		
		// Swaps aircraft: the nose view is left so the camera is not destroyed with the old plane,
		// follow is stopped, the old plane retagged so the new spawn is found, then the old one
		// is destroyed.
		if ( camState == "nose" ) { switchCamera(); }
		mainCamera.gameObject.GetComponent<SmoothFollow>().enabled = false;
		currentAircraft.gameObject.tag = "PlayerOld";
		GameObject currentPlane = currentAircraft.gameObject;
		initializeAircraft();
		// Destroy takes effect only after the current frame, which is why the old aircraft still
		// exists during initializeAircraft and must carry a different tag.
		Destroy(currentPlane);
		// initializeAircraft replaced currentAircraft, so the chase camera is pointed at the new
		// aircraft.
		mainCamera.gameObject.GetComponent<SmoothFollow>().target = currentAircraft.transform;
		mainCamera.gameObject.GetComponent<SmoothFollow>().enabled = true;
	}

	/// <summary>
	/// Respawns at the mission start; in a mission the first stage, its objective text and its target
	/// come back.
	/// </summary>
	public void restartMission() {
		obj_targetH.SetActive(true);
		obj_pnlCrash.SetActive(false);
		if ( camState == "nose" ) { switchCamera(); }
		mainCamera.gameObject.GetComponent<SmoothFollow>().enabled = false;
		// The same swap sequence as in nextMission: leave the nose view, stop following, retag,
		// respawn, then destroy the old aircraft.
		currentAircraft.gameObject.tag = "PlayerOld";
		GameObject currentPlane = currentAircraft.gameObject;
		
		initializeAircraft();
		Destroy(currentPlane);

		mainCamera.gameObject.GetComponent<SmoothFollow>().target = currentAircraft.transform;
		mainCamera.gameObject.GetComponent<SmoothFollow>().enabled = true;
		
		/* deactivate all targets */
		foreach ( GameObject model in allTargets ) {
			// Every target is hidden first. In a mission only the stage-0 target comes back,
			// matching the target needle that initializeAircraft has already set to
			// activeTargets[0].
			model.SetActive(false);
		}
		if ( DATA.levelType == "mission" ) {
			missionStage = 0;
			txt_currentObjective.text = dataScript.objectivesText[ activeObjectives[missionStage] ];
			allTargets[ activeTargets[0] ].SetActive(true);
		}
	}

	public void pauseGame() {
		if ( gamePaused ) {
			// Resuming restores the 0.7 scale used in Awake and Start. Pausing sets it to 0, which
			// stops physics and scaled time while the UI still responds.
			Time.timeScale = 0.7F;
			gamePaused = false;
			AudioListener.pause = false;
			obj_pnlPause.SetActive(false);
		} else {
			Time.timeScale = 0;
			gamePaused = true;
			AudioListener.pause = true;
			obj_pnlPause.SetActive(true);
		}
	}
	
	public void playSound( int num ) {
		// Only 1 and 2 are mapped; any other number plays nothing.
		if ( num == 1 ) {
			snd_Wp.Play();
		} else if ( num == 2 ) {
			snd_Gun.Play();
		}
	}
	
	IEnumerator holdIgnitionSwitch(Toggle uitoggle, int engine)
    {
        // WaitForSeconds counts scaled time, so at a time scale of 0.7 this lasts about 7.1 real
        // seconds and does not advance while paused.
        yield return new WaitForSeconds(5.0F);
        uitoggle.interactable = true;
		
		if (engine == 1) {
			ignitionONE1 = false;
				
		} else {
			ignitionONE2 = false;
		}
	}


}
