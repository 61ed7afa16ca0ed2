using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlightTests : Play {

	Rigidbody Body { get { return Plane.GetComponent<Rigidbody>(); } }

	[Fact]
	public void ThrottlesFollowTheLockAndFlapsBrakesAndLightsReachTheAircraft() {
		Mission(5);
		Do("slide Slider_Throttle1 0.6");
		Assert.Equal(0.6f, Control.throttleValue2);
		Assert.Equal(0.6f, Control.sld_throttle2.value);
		Do("toggle Toggle_ThrottleLock off", "slide Slider_Throttle2 0.2");
		Assert.Equal(0.6f, Control.throttleValue1);
		Do("toggle Toggle_ThrottleLock on");
		Assert.Equal(0.2f, Control.throttleValue1);
		Assert.Equal(0.2f, Control.sld_throttle1.value);
		Do("slide Slider_Flaps 0.5", "frames 1");
		Assert.Equal(0.5f, Plane.rightFlap.Controller.Value);
		Assert.Equal(0.2f, Plane.rightEngine.ThrottleController.Value);
		Assert.Equal(200000, Plane.wcRight.brakeTorque);
		Assert.Equal(100000, Plane.wcLeft.forwardFriction.stiffness);
		Body.velocity = new Vector3(0, 0, 20);
		Do("frames 2");
		Aircraft readings = Plane.GetComponent<Aircraft>();
		Assert.Equal(2200 / readings.GetAirspeedKnots(), Plane.wcLeft.brakeTorque, 3);
		Assert.Equal(8000, Plane.wcRight.sidewaysFriction.stiffness);
		Assert.True(Body.velocity.z < 20);
		Do("send GENERAL setBrakes false", "frames 1");
		Assert.Equal(0, Plane.wcLeft.brakeTorque);
		Do("toggle Toggle_NavLights on", "toggle Toggle_LandingLights on");
		Assert.True(Plane.obj_navLights.activeSelf);
		Assert.True(Plane.landingLight.enabled);
		Do("toggle Toggle_NavLights off");
		Assert.False(Plane.obj_navLights.activeSelf);
	}

	[Fact]
	public void IgnitionIsHeldFiveScaledSecondsAndStartsTheEngine() {
		Mission(1);
		Do("toggle Toggle_Engine1 on", "frames 2");
		Assert.Equal(Engine.EngineState.Running, Plane.leftEngine.CurrentEngineState);
		Assert.Contains("cannot be tapped", Do("toggle Toggle_Engine1 off"));
		Do("frames 350");
		Assert.True(Control.ignitionONE1);
		Do("frames 8");
		Assert.False(Control.ignitionONE1);
		Do("toggle Toggle_Engine1 off", "frames 1");
		Assert.Equal(Engine.EngineState.Off, Plane.leftEngine.CurrentEngineState);
		Assert.Equal(0, Plane.leftEngine.GetRPM());
	}

	[Fact]
	public void InstrumentsShowTheReadings() {
		Mission(1);
		Body.velocity = new Vector3(0, 2.54f, 0);
		Plane.transform.position = new Vector3(0, 100, 0);
		Plane.transform.eulerAngles = new Vector3(350, 90, 0);
		Do("frames 1");
		Assert.Equal("Fuel: 66.67%", Get<Text>("Text_Fuel").text);
		Assert.Equal("Speed: 4.94kts", Get<Text>("Text_Speed").text);
		Assert.StartsWith("Altitude: 328.", Get<Text>("Text_Altitude").text);
		Assert.Equal(359, Find("Image_VSNeedle").transform.eulerAngles.z, 2);
		Assert.Equal(90, Find("Image_Heading").transform.eulerAngles.z, 2);
		Assert.Equal(5, Find("Image_AttitudePlane").transform.position.y, 2);
		Assert.Equal(180, Find("Image_TargetH").transform.eulerAngles.z, 2);
		Plane.transform.eulerAngles = new Vector3(300, 0, 0);
		Plane.transform.position = new Vector3(0, -140, 0);
		Do("frames 1");
		Assert.Equal(15, Find("Image_AttitudePlane").transform.position.y, 2);
		Assert.Equal(0, Find("Image_TargetH").transform.eulerAngles.z, 2);
		Plane.transform.position = new Vector3(2500, 10, 0);
		Do("frames 1");
		Assert.False(Active("Image_TargetH"));
		Assert.Equal(45, Find("Image_Target").transform.eulerAngles.z, 1);
	}

	[Fact]
	public void FuelBurnsWithRpmAndRunsOutAndMassFollowsTheLoad() {
		Mission(1);
		Do("toggle Toggle_Engine1 on", "slide Slider_Throttle 1", "frames 2");
		float before = Plane.fuelOnBoard;
		Do("frames 1");
		Assert.Equal(before - 3.5f * 2700 / 1000 * Time.deltaTime, Plane.fuelOnBoard, 3);
		Assert.Equal(500 + before + 100, Body.mass, 3);
		Plane.fuelOnBoard = 1.1f;
		Do("frames 2");
		Assert.Equal(0, Plane.fuelOnBoard);
		Assert.Equal(Engine.EngineState.Off, Plane.leftEngine.CurrentEngineState);
		Assert.False(Control.tog_ignitionEngine1.isOn);
		Assert.Equal(600, Body.mass);
	}

	[Fact]
	public void SticksMoveTheYokeRudderAndNoseWheelAndTaxiTheAircraft() {
		Mission(1);
		Do("stick JoystickRight 1 -1", "frames 1");
		float step = Time.deltaTime * 2;
		Assert.Equal(step, Plane.leftAeleron.Controller.Value, 4);
		Assert.Equal(-step, Plane.leftElevator.Controller.Value, 4);
		Do("stick JoystickRight 0 0", "frames 1");
		Assert.Equal(step * (1 - Time.deltaTime * 8), Plane.leftAeleron.Controller.Value, 4);
		Do("stick JoystickLeft -0.5 1", "frames 1");
		Assert.Equal(-0.5f, Plane.rudder.Controller.Value);
		Assert.Equal(-0.5f, Plane.noseWheel.Controller.Value);
		Do("frames 400");
		Assert.InRange(Body.velocity.z, 1.8f, 2.1f);
	}

	[Fact]
	public void FailuresDisableSurfacesAndEnginesUntilReset() {
		Mission(5);
		for (int code = 1; code <= 9; code++) Plane.controlFail(code);
		ControlSurface[] surfaces = { Plane.leftAeleron, Plane.rightAeleron, Plane.leftFlap, Plane.rightFlap, Plane.leftElevator, Plane.rightElevator, Plane.rudder };
		Assert.DoesNotContain(surfaces, s => s.enabled);
		Plane.rightEngine.CurrentEngineState = Engine.EngineState.Running;
		Do("frames 1");
		Assert.Equal(Engine.EngineState.Off, Plane.rightEngine.CurrentEngineState);
		Assert.True(Plane.engineSmoke2.isPlaying);
		Do("send Player damageEngine 33 1");
		Assert.Equal(1320, Plane.leftEngine.ForceAtMaxRPM);
		Assert.True(Plane.engineSmoke1.isPlaying);
		Do("send Player resetFailures");
		Assert.All(surfaces, s => Assert.True(s.enabled));
		Assert.Equal(4000, Plane.leftEngine.ForceAtMaxRPM);
		Assert.False(Plane.engineSmoke1.isPlaying);
		Plane.rightEngine.CurrentEngineState = Engine.EngineState.Running;
		Do("frames 1");
		Assert.Equal(Engine.EngineState.Running, Plane.rightEngine.CurrentEngineState);
	}

	[Fact]
	public void CamerasSwitchRotateAndLeaveTheNoseViewNearTheGround() {
		Mission(1);
		Do("click Button_AcceptMission", "send GENERAL rotateCamera right");
		Assert.Equal(315, Control.camScript.rotationPos);
		Do("send GENERAL rotateCamera left");
		Assert.Equal(0, Control.camScript.rotationPos);
		Do("send GENERAL rotateCamera left", "send GENERAL switchCamera");
		Assert.False(Control.camScript.enabled);
		Body.velocity = new Vector3(0, 0, 10);
		Do("frames 5");
		Assert.Equal(Plane.camPosNose.position.ToString(), Control.mainCamera.transform.position.ToString());
		Do("send GENERAL rotateCamera left");
		Assert.Equal(315, Control.mainCamera.transform.eulerAngles.y, 2);
		Plane.transform.position = new Vector3(0, -1, 0);
		Body.velocity = Vector3.zero;
		Do("frames 1");
		Assert.True(Control.camScript.enabled);
		Assert.Equal(0, Control.camScript.rotationPos);
		Assert.Null(Control.mainCamera.transform.parent);
	}

	[Fact]
	public void TheLoadingZoneOffersFuelAndCargoInFreeFlightOnly() {
		Free("skyMouse", 12, "Clear", 1);
		Assert.False(Active("Button_LoadMenu"));
		Do("enter loadingZone Player", "click Button_LoadMenu");
		Assert.Equal("83.33333%", Get<Text>("Text_Label_FPCT").text);
		Assert.Equal(240, Get<Slider>("Slider_Cargo").maxValue);
		Do("slide Slider_Fuel 50", "slide Slider_Cargo 220");
		Assert.Equal("50%", Get<Text>("Text_Label_FPCT").text);
		Assert.Equal("110%", Get<Text>("Text_Label_CPCT").text);
		Assert.Equal(Color.red, Get<Text>("Text_Label_CPCT").color);
		Do("slide Slider_Cargo 100");
		Assert.Equal(Color.white, Get<Text>("Text_Label_CPCT").color);
		Do("exit loadingZone Player", "click Button_submitLoadMenu");
		Assert.False(Active("Panel_LoadMenu"));
		Assert.False(Active("Button_LoadMenu"));
		Assert.Equal(75, Plane.fuelOnBoard);
		Assert.Equal(100, Plane.cargoOnBoard);
		Mission(1);
		Assert.False(Active("loadingZone"));
	}

	[Fact]
	public void SceneryThinsTreesFollowsThePlayerAndFadesTheTerrain() {
		Mission(1);
		Transform trees = Find("Trees").transform;
		Assert.InRange(trees.childCount, 1, 19);
		for (int i = 0; i < trees.childCount; i++) {
			Assert.Equal(trees.GetChild(i).position.z <= 2000, trees.GetChild(i).GetComponent<MeshRenderer>().enabled);
		}
		GameObject extra = new GameObject("extra");
		trees.GetComponent<qb_Group>().AddObject(extra);
		trees.GetComponent<qb_Group>().CleanUp();
		Assert.False(extra);
		Assert.False(GameObject.Find("tree_0"));

		terrainSmoothAppearance terrain = Get<terrainSmoothAppearance>("Terrain");
		foreach (float z in new[] { 79500f, 80500f, 100f }) {
			terrain.transform.position = new Vector3(0, 0, z);
			Do("frames 1");
			Assert.Same(z == 100 ? terrain.mtl_main : terrain.mtl_ghost, terrain.GetComponent<MeshRenderer>().material);
			if (z > 100) Assert.Equal(z == 79500 ? 0.5f : 0, terrain.mtl_ghost.color.a, 3);
		}

		Do("hit Player 10 Terrain", "send GENERAL restartMission", "frames 1");
		Plane.transform.position = new Vector3(50, 0, 70);
		Do("frames 2");
		Assert.Equal("(50.0, 20.0, 70.0)", Find("Shadow").transform.position.ToString());
		Assert.Equal(6, Get<Projector>("Shadow").orthographicSize);
		Object.Destroy(Plane.gameObject);
		Do("frames 2");
	}
}
