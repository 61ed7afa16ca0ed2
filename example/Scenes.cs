// The host's part that the Unity editor held: scenes 0 to 3 and the aircraft prefabs, built in code
// with the names, tags, layers, components, wiring and inspector values that src/ looks up or reads.
// Values are placeholders.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds scenes 0 to 3 and three aircraft prefabs in code. Register gives PlayerLoop one builder
/// per scene index and one per prefab name. Each builder creates named objects, attaches
/// components, fills their public fields and hooks UI events to gameplayControl methods. Child
/// makes a named child under a parent, and Add, Label and Button build on it, each returning the
/// piece that the caller wires next.
/// </summary>
public static class Scenes {

	public static void Register() {
		PlayerLoop.RegisterScene(0, () => {
			new GameObject("DATA").AddComponent<DATA>();
			new GameObject("gameLoad").AddComponent<gameLoad>();
		});
		PlayerLoop.RegisterScene(1, MainMenu);
		PlayerLoop.RegisterScene(2, () => new GameObject("levelLoad").AddComponent<levelLoad>());
		PlayerLoop.RegisterScene(3, Islands);
		// Arguments follow Aircraft's parameter order: Sky Mouse has 1 engine, empty weight 500,
		// fuel 150, cargo 200, power 3000, camera 8 behind and 2 up, and shadow size 6.
		PlayerLoop.RegisterPrefab("skyMouse", go => Aircraft(go, "Sky Mouse", 1, 500, 150, 200, 3000, 8, 2, 6));
		PlayerLoop.RegisterPrefab("twinHopper", go => Aircraft(go, "Twin Hopper", 2, 1500, 600, 700, 4000, 12, 3, 10));
		PlayerLoop.RegisterPrefab("marianna", go => Aircraft(go, "Marianna", 2, 2000, 600, 500, 5000, 14, 4, 12));
	}

	/// <summary>
	/// A new object starts at the world origin, and the parent setter keeps its world pose, so its
	/// local position becomes the parent's offset reversed. Callers that want the child at a set
	/// point under the parent set localPosition afterwards, as camPosNose does. Passing false for
	/// active hides the child and anything added under it.
	/// </summary>
	static GameObject Child(GameObject parent, string name, bool active = true) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Makes an active named child and adds one component of type T to it.
	/// </summary>
	static T Add<T>(GameObject parent, string name) where T : Component, new() {
		return Child(parent, name).AddComponent<T>();
	}

	static Text Label(GameObject parent, string name, string text) {
		Text label = Add<Text>(parent, name);
		label.text = text;
		return label;
	}

	static Button Button(GameObject parent, string name, string label) {
		Button button = Add<Button>(parent, name);
		Label(button.gameObject, "Text", label);
		return button;
	}

	static void MainMenu() {
		GameObject canvas = new GameObject("Canvas");
		mainMenu menu = Add<mainMenu>(canvas, "mainMenu");
		// This order fixes the indices used below: uiPanels[5] is Panel_Missions and uiPanels[6]
		// is Panel_Settings.
		string[] panels = { "Main", "FreeAircraft", "FreeTime", "FreeWeather", "FreeLocation", "Missions", "Settings" };
		menu.uiPanels = new GameObject[panels.Length];
		for (int i = 0; i < panels.Length; i++) menu.uiPanels[i] = Child(canvas, "Panel_" + panels[i]);
		GameObject missions = menu.uiPanels[5];
		menu.missionTitle = Label(missions, "Text_MissionTitle", "MISSION 1");
		menu.missionDescription = Label(missions, "Text_MissionDescription", "");
		menu.currentMissionAirplane = Add<Image>(missions, "Image_MissionAircraft");
		menu.txt_selectMission = Label(missions, "Text_SelectMission", "SELECT");
		menu.missionAircraft = new Sprite[11];
		for (int i = 0; i < 11; i++) menu.missionAircraft[i] = new Sprite { name = "missionAircraft_" + i };
		menu.txt_setControls = Label(menu.uiPanels[6], "Text_SetControls", "");
	}

	static void Islands() {
		GameObject general = new GameObject("GENERAL");
		gameplayControl gc = general.AddComponent<gameplayControl>();
		GameObject canvas = new GameObject("Canvas");

		foreach (string hud in new[] { "Text_Fuel", "Text_Speed", "Text_Altitude" }) Label(canvas, hud, "");
		foreach (string hud in new[] { "Image_VSNeedle", "Image_Heading", "Image_Target", "Image_Attitude", "Image_AttitudePlane", "Image_TargetH" }) Add<Image>(canvas, hud);
		// GameObject.Find returns only active objects; this lookup works because Image_TargetH was
		// made active just above.
		gc.obj_targetH = GameObject.Find("Image_TargetH");
		gc.txt_currentObjective = Label(canvas, "Text_Objective", "");
		gc.joystickLeft = Add<Joystick>(canvas, "JoystickLeft");
		gc.joystickRight = Add<Joystick>(canvas, "JoystickRight");

		gc.sld_throttle = Add<Slider>(canvas, "Slider_Throttle");
		// Both Slider_Throttle and Slider_Throttle1 feed setThrottle1; only Slider_Throttle2 feeds
		// setThrottle2.
		gc.sld_throttle.onValueChanged.AddListener(gc.setThrottle1);
		gc.sld_throttle1 = Add<Slider>(canvas, "Slider_Throttle1");
		gc.sld_throttle1.onValueChanged.AddListener(gc.setThrottle1);
		gc.sld_throttle2 = Add<Slider>(canvas, "Slider_Throttle2");
		gc.sld_throttle2.onValueChanged.AddListener(gc.setThrottle2);
		gc.sld_flaps = Add<Slider>(canvas, "Slider_Flaps");
		gc.sld_flaps.onValueChanged.AddListener(gc.setFlaps);
		gc.tog_throttleLock = Add<Toggle>(canvas, "Toggle_ThrottleLock");
		// The lock is turned on before its listener is added, so lockThrottles is not called for
		// this initial value.
		gc.tog_throttleLock.isOn = true;
		gc.tog_throttleLock.onValueChanged.AddListener(gc.lockThrottles);

		gc.obj_pnlAircraftControls = Child(canvas, "Panel_AircraftControls");
		Add<Toggle>(gc.obj_pnlAircraftControls, "Toggle_Engine1").onValueChanged.AddListener(gc.startEngine1);
		Add<Toggle>(gc.obj_pnlAircraftControls, "Toggle_Engine2").onValueChanged.AddListener(gc.startEngine2);
		Add<Toggle>(gc.obj_pnlAircraftControls, "Toggle_NavLights").onValueChanged.AddListener(gc.setNavLights);
		Add<Toggle>(gc.obj_pnlAircraftControls, "Toggle_LandingLights").onValueChanged.AddListener(gc.setLandingLights);

		// The mission start, mission end, crash and pause panels start hidden. Their buttons stay
		// out of reach of GameObject.Find and of Commands' click until a panel is shown.
		gc.obj_pnlMissionStart = Child(canvas, "Panel_MissionStart", false);
		gc.txt_missionStart = Label(gc.obj_pnlMissionStart, "Text_MissionStart", "");
		gc.btn_acceptMission = Button(gc.obj_pnlMissionStart, "Button_AcceptMission", "ACCEPT");
		gc.obj_pnlMissionEnd = Child(canvas, "Panel_MissionEnd", false);
		gc.btn_nextMission = Button(gc.obj_pnlMissionEnd, "Button_NextMission", "NEXT MISSION");
		gc.obj_pnlCrash = Child(canvas, "Panel_Crash", false);
		gc.obj_pnlPause = Child(canvas, "Panel_Pause", false);

		GameObject camera = new GameObject("Camera");
		gc.mainCamera = camera.AddComponent<Camera>();
		gc.camScript = camera.AddComponent<SmoothFollow>();
		gc.camScript.enabled = false;
		gc.camPos = new GameObject("camPos_water").transform;
		gc.camPos.position = new Vector3(0, 30, -60);

		GameObject sky = new GameObject("Sky Dome");
		gc.skyScript = sky.AddComponent<TOD_Sky>();
		gc.weatherScript = sky.AddComponent<TOD_Weather>();
		gc.mtl_water = new Material { name = "water" };
		gc.mtl_waterE = new Material { name = "waterE" };
		gc.cubeMap_fair = new Texture { name = "cubeMap_fair" };
		gc.cubeMap_clear = new Texture { name = "cubeMap_clear" };
		gc.cubeMap_overcast = new Texture { name = "cubeMap_overcast" };
		Transform sounds = new GameObject("Sounds").transform;
		gc.snd_Wp = Add<AudioSource>(sounds.gameObject, "snd_Wp");
		gc.snd_Gun = Add<AudioSource>(sounds.gameObject, "snd_Gun");

		// startPos_1 to startPos_7 lie 1000 apart on x; for example, startPos_3 is at (3000, 0,
		// 0).
		for (int i = 1; i <= 7; i++) new GameObject("startPos_" + i).transform.position = new Vector3(i * 1000, 0, 0);

		// Targets 0..39 lie 500 apart, every third one 150 up; a mission zone sits on each mission's
		// last target.
		GameObject targets = new GameObject("Targets");
		gc.allTargets = new GameObject[40];
		for (int i = 0; i < 40; i++) {
			gc.allTargets[i] = Child(targets, "target_" + i);
			// For example, target_3 sits at (1500, 150, 2000) and target_4 at (2000, 0, 2000);
			// target_0 is also raised, since 0 % 3 is 0.
			gc.allTargets[i].transform.position = new Vector3(i * 500, i % 3 == 0 ? 150 : 0, 2000);
			gc.allTargets[i].AddComponent<Collider>();
		}
		// Zones hang under targets 5, 8, 13, 16, 25 and 31. All of them open the same mission end
		// panel and report to the same gameplayControl.
		foreach (int last in new[] { 5, 8, 13, 16, 25, 31 }) {
			GameObject zone = Child(gc.allTargets[last], "missionZone_" + last);
			zone.AddComponent<Collider>();
			missionZone mz = zone.AddComponent<missionZone>();
			mz.obj_pnlMissionMenu = gc.obj_pnlMissionEnd;
			mz.controlScript = gc;
		}
		GameObject missionObjects = new GameObject("MissionObjects");
		gc.missionObjects = new GameObject[11];
		for (int i = 0; i < 11; i++) gc.missionObjects[i] = Child(missionObjects, "missionObjects_" + i);

		GameObject loadButton = Button(canvas, "Button_LoadMenu", "LOAD").gameObject;
		// The load button and the load panel both start hidden, where GameObject.Find cannot reach
		// them, so the loading zone is handed both directly.
		loadButton.SetActive(false);
		GameObject loadPanel = Child(canvas, "Panel_LoadMenu", false);
		Add<Slider>(loadPanel, "Slider_Fuel").maxValue = 100;
		Label(loadPanel, "Text_Label_FPCT", "");
		Add<Slider>(loadPanel, "Slider_Cargo");
		Label(loadPanel, "Text_Label_CPCT", "");
		Button(loadPanel, "Button_submitLoadMenu", "SUBMIT");
		GameObject lz = new GameObject("loadingZone");
		lz.transform.position = new Vector3(1000, 0, 100);
		lz.AddComponent<Collider>();
		loadingZone zoneScript = lz.AddComponent<loadingZone>();
		zoneScript.obj_btnLoadMenu = loadButton;
		zoneScript.obj_pnlLoadMenu = loadPanel;
		lz.AddComponent<disableLZ>();

		GameObject water = new GameObject("waterDeepSensor");
		water.layer = 4;
		water.AddComponent<Collider>();

		GameObject trees = new GameObject("Trees");
		qb_Group group = trees.AddComponent<qb_Group>();
		group.groupName = "trees";
		// Twenty trees go into the "trees" group, 200 apart along z, each with a renderer and an
		// occlusion script.
		for (int i = 0; i < 20; i++) {
			GameObject tree = new GameObject("tree_" + i);
			tree.transform.position = new Vector3(0, 0, i * 200);
			tree.AddComponent<MeshRenderer>();
			tree.AddComponent<bbTreeOclusion>();
			group.AddObject(tree);
		}

		GameObject shadow = new GameObject("Shadow");
		shadow.AddComponent<Projector>();
		shadow.AddComponent<shadowFollow>();

		GameObject terrain = new GameObject("Terrain");
		terrain.layer = 8;
		terrain.AddComponent<Collider>();
		terrain.AddComponent<MeshRenderer>().material = new Material { name = "terrain" };
		terrain.AddComponent<terrainColor>();
		terrainSmoothAppearance smooth = terrain.AddComponent<terrainSmoothAppearance>();
		smooth.mtl_main = terrain.renderer.material;
		smooth.mtl_ghost = new Material { name = "terrainGhost" };
		smooth.mainCamera = camera.transform;
	}

	/// <summary>
	/// Runs on each new copy of a prefab before Instantiate places it. Every child below is
	/// therefore built at the world origin and then moves with the root.
	/// </summary>
	static void Aircraft(GameObject go, string typeName, int engines, float emptyWeight, float maxFuel, float maxCargo, int power, float camDistance, float camHeight, float shadowSize) {
		// Tagged Player so that a lookup by tag finds the spawned copy.
		go.tag = "Player";
		// The Rigidbody sits on the root, so a GetComponentInParent lookup from any part, as in
		// Hit and Engine, lands on the aircraft.
		go.AddComponent<Rigidbody>();
		go.AddComponent<Collider>();
		go.AddComponent<Aircraft>();
		myAircraft a = go.AddComponent<myAircraft>();
		a.typeName = typeName;
		a.numberOfEngines = engines;
		a.emptyWeight = emptyWeight;
		a.maxFuel = maxFuel;
		a.maxCargo = maxCargo;
		a.fuelConsumption = 3.5f;
		a.enginePower = power;
		a.camDistance = camDistance;
		a.camHeight = camHeight;
		a.shadowSize = shadowSize;

		// Surface order must match the names array: index 0 is the left aileron and 6 the rudder,
		// and the fields below are filled by index.
		ControlSurface[] surfaces = new ControlSurface[7];
		string[] names = { "leftAeleron", "rightAeleron", "leftFlap", "rightFlap", "leftElevator", "rightElevator", "rudder" };
		for (int i = 0; i < 7; i++) {
			GameObject part = Child(go, names[i]);
			part.AddComponent<Collider>();
			surfaces[i] = part.AddComponent<ControlSurface>();
			part.AddComponent<crashControlSurface>();
		}
		a.leftAeleron = surfaces[0];
		a.rightAeleron = surfaces[1];
		a.leftFlap = surfaces[2];
		a.rightFlap = surfaces[3];
		a.leftElevator = surfaces[4];
		a.rightElevator = surfaces[5];
		a.rudder = surfaces[6];

		a.leftEngine = Add<Engine>(go, "engine1");
		// A single-engine aircraft leaves rightEngine unset, though both smoke systems are still
		// built.
		if (engines == 2) a.rightEngine = Add<Engine>(go, "engine2");
		a.wcNose = Add<WheelCollider>(go, "wheelNose");
		a.noseWheel = a.wcNose.gameObject.AddComponent<SteerableNosewheel>();
		a.wcLeft = Add<WheelCollider>(go, "wheelLeft");
		a.wcRight = Add<WheelCollider>(go, "wheelRight");
		Add<Collider>(go, "tailBuffer");
		a.obj_navLights = Child(go, "navLights", false);
		a.landingLight = Add<Light>(go, "landingLight");
		a.landingLight.enabled = false;
		a.engineSmoke1 = Add<ParticleSystem>(go, "smoke1");
		a.engineSmoke2 = Add<ParticleSystem>(go, "smoke2");
		a.camPosNose = Child(go, "camPosNose").transform;
		// Set after parenting, so the nose camera point sits 1.5 up and 2 forward of the root, in
		// the root's own frame.
		a.camPosNose.localPosition = new Vector3(0, 1.5f, 2);
		a.indicator = Child(go, "indicator").transform;
	}
}
