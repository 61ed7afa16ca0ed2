/*
 * Plays missions through the Play helpers and checks what the player sees and what the game saves.
 * Each test starts from Mission(n), moves through stages by calling nextMissionStage directly or
 * by command, and stands in for physics with text commands that stay in zones, enter sensors or
 * report hits. The assertions read panels, objective text, active targets, aircraft fields, camera
 * state and the lastMission preference.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : Play {

	[Fact]
	public void MissionStartsWithItsTablesAndAcceptingStartsTheFollowCamera() {
		Mission(3);
		Assert.True(Active("Panel_MissionStart"));
		Assert.Equal(Data.missionDescription[3], Get<Text>("Text_MissionStart").text);
		Assert.Equal("Take off and fly to next waypoint", Objective);
		Assert.True(Active("target_9"));
		Assert.False(Active("target_10"));
		Assert.True(Active("missionObjects_3"));
		Assert.False(Active("missionObjects_1"));
		// The exact string matches on any machine because Play sets the invariant culture, and
		// Vector3.ToString rounds to one decimal.
		Assert.Equal("(3000.0, 0.0, 0.0)", Plane.transform.position.ToString());
		Assert.Equal(150, Plane.fuelOnBoard);
		Assert.Equal(200, Plane.cargoOnBoard);
		Assert.Equal(17, Control.skyScript.Cycle.Hour);
		Assert.Equal(TOD_CloudType.Scattered, Control.weatherScript.Clouds);
		Assert.Same(Control.cubeMap_fair, Control.mtl_water.GetTexture("_Cube"));
		Assert.False(Control.camScript.enabled);
		// One frame after accepting gives the follow camera time to take the plane as its target
		// and move into place.
		Do("click Button_AcceptMission", "frames 1");
		Assert.False(Active("Panel_MissionStart"));
		Assert.Same(Plane.transform, Control.camScript.target);
		// The precision argument rounds both values to three decimals, so the camera must sit 8
		// units from a point 2 units above the plane.
		Assert.Equal(8, Vector3.Distance(Plane.transform.position + Vector3.up * 2, Control.mainCamera.transform.position), 3);
	}

	[Fact]
	public void StagesAdvanceTheTargetAndTextAndStopAtTheLast() {
		Mission(2);
		Do("send GENERAL nextMissionStage");
		Assert.True(Active("target_7"));
		Assert.Same(Find("target_7").transform, Plane.target);
		Assert.Equal("Fly to next waypoint", Objective);
		// Two more stages reach the last one; target_8 becomes the plane's target, while target_6
		// is the marked parking area.
		Do("send GENERAL nextMissionStage", "send GENERAL nextMissionStage");
		Assert.Same(Find("target_8").transform, Plane.target);
		Assert.Equal("Land and park in the marked area", Objective);
		Assert.True(Active("target_6"));
	}

	/// <summary>
	/// Calls the control script directly instead of sending a command, so nothing is printed.
	/// </summary>
	static void Stages(int count) {
		for (int i = 0; i < count; i++) Control.nextMissionStage();
	}

	[Fact]
	public void ParkingSlowlyInTheZoneEndsTheMissionOnce() {
		Mission(1);
		Stages(4);
		Plane.leftEngine.CurrentEngineState = Engine.EngineState.Running;
		Control.setBrakes(false);
		// At a speed of 3 one stay in the zone does not end the mission, while two stays at a
		// speed of 1 do.
		Plane.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 3);
		Do("stay missionZone_5 Player");
		Assert.False(Active("Panel_MissionEnd"));
		Plane.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 1);
		Do("stay missionZone_5 Player", "stay missionZone_5 Player");
		Assert.True(Active("Panel_MissionEnd"));
		Assert.Equal(Engine.EngineState.Off, Plane.leftEngine.CurrentEngineState);
		Assert.Equal(Vector3.zero, Plane.GetComponent<Rigidbody>().velocity);
		// Finishing mission 1 stores 2.
		Assert.Equal(2, PlayerPrefs.GetInt("lastMission"));
		Assert.True(Control.brakeValue);

		// A replay unlocks nothing, and a zone parked in before ends a later mission again.
		PlayerPrefs.SetInt("lastMission", 6);
		// With lastMission at 6, loadMission is sent without any displayMission, and the first
		// ending again uses four stages and zone 5.
		Launch();
		Do("send mainMenu loadMission", "frames 3");
		Stages(4);
		Do("stay missionZone_5 Player");
		// Each pair gives the stage count and then the zone that end the following mission; for
		// example {2, 8} means two stages, then a stay in missionZone_8.
		foreach (int[] end in new[] { new[] { 2, 8 }, new[] { 4, 13 }, new[] { 2, 16 }, new[] { 1, 5 } }) {
			Do("click Button_NextMission", "frames 1");
			Stages(end[0]);
			Do("stay missionZone_" + end[1] + " Player");
		}
		Assert.True(Active("Panel_MissionEnd"));
		Assert.Equal(6, PlayerPrefs.GetInt("lastMission"));
	}

	[Fact]
	public void NextMissionSwapsTheAircraftAndTablesAndEndsAtTen() {
		Mission(4);
		Stages(2);
		// The camera is switched before moving on, so the next line checks that the main camera
		// survives the swap. Unity objects test false once destroyed.
		Do("stay missionZone_16 Player", "send GENERAL switchCamera", "click Button_NextMission", "frames 1");
		Assert.Equal("twinHopper(Clone)", Plane.gameObject.name);
		Assert.True(Control.mainCamera);
		Assert.True(Active("missionObjects_5"));
		Assert.False(Active("missionObjects_4"));
		// GameObject.Find only returns active objects, so no active skyMouse(Clone) may remain.
		Assert.False(GameObject.Find("skyMouse(Clone)"));
		Assert.Equal(600, Plane.fuelOnBoard);
		Assert.Equal(Data.missionDescription[5], Get<Text>("Text_MissionStart").text);
		Assert.True(Active("target_6"));
		Assert.False(Active("target_16"));
		Assert.True(Active("Toggle_Engine2"));
		Assert.Equal("Take off and fly to next waypoint", Objective);
		// Mission relaunches the game, so no state carries over from mission 4.
		Mission(9);
		Stages(4);
		Do("stay missionZone_31 Player", "click Button_NextMission", "frames 1");
		Assert.Equal("marianna(Clone)", Plane.gameObject.name);
		// After the tenth aircraft loads, the next-mission button can no longer be pressed.
		Assert.False(Control.btn_nextMission.interactable);
		Assert.Equal("---- -------", Control.btn_nextMission.transform.GetChild(0).GetComponent<Text>().text);
	}

	[Fact]
	public void HardHitsCrashAndARestartBeginsAtTheFirstStage() {
		Mission(1);
		Stages(3);
		Plane.leftEngine.CurrentEngineState = Engine.EngineState.Running;
		// Hits of 20 on the wheel and the tail buffer and of 5 on the body do not crash, but 6 on
		// the body does.
		Do("hit wheelLeft 20 Terrain", "hit tailBuffer 20 Terrain", "hit Player 5 Terrain");
		Assert.False(Active("Panel_Crash"));
		Do("hit Player 6 Terrain");
		Assert.True(Active("Panel_Crash"));
		Assert.True(Plane.isCrashed);
		Assert.Equal(Engine.EngineState.Off, Plane.leftEngine.CurrentEngineState);
		// After the crash, a repeated hit prints nothing that mentions Terrain.
		Assert.DoesNotContain("Terrain", Do("hit Player 6 Terrain"));
		Do("frames 1", "send GENERAL switchCamera", "send GENERAL restartMission", "frames 1");
		Assert.True(Control.mainCamera);
		Assert.True(Control.camScript.enabled);
		Assert.False(Active("Panel_Crash"));
		Assert.False(Plane.isCrashed);
		// A restart puts the plane back at x 1000 and back at the first stage; one stage then
		// activates target_2, not target_4.
		Assert.Equal(1000, Plane.transform.position.x);
		Assert.Equal("Take off and fly to next waypoint", Objective);
		Assert.False(Active("target_4"));
		Stages(1);
		Assert.True(Active("target_2"));
		Assert.Equal("Fly to next waypoint", Objective);
	}

	[Fact]
	public void ControlSurfacesStopWorkingWhenHitOffLayerEight() {
		Mission(1);
		GameObject part = Plane.leftAeleron.gameObject;
		foreach (string other in new[] { "Terrain", "target_1" }) {
			Collider c = Find(other).GetComponent<Collider>();
			// A hand-built Collision is sent to the aileron. Terrain comes first and leaves it
			// enabled, then target_1 disables it, so the order of the array matters.
			part.SendMessage("OnCollisionEnter", new Collision(c, Vector3.zero, new[] { new ContactPoint(part.GetComponent<Collider>(), c) }));
			Assert.Equal(other == "Terrain", Plane.leftAeleron.enabled);
		}
		Do("hit rudder 1 Terrain");
		Assert.False(Plane.rudder.enabled);
		Assert.False(Active("Panel_Crash"));
	}

	[Fact]
	public void TheWaterSensorSlowsAndCrashesTheAircraftAndFixesTheCamera() {
		Mission(1);
		Do("click Button_AcceptMission");
		Plane.GetComponent<Rigidbody>().velocity = new Vector3(0, -10, 50);
		Do("enter Player waterDeepSensor", "enter Player waterDeepSensor");
		// The velocity ends at one fifth of (0, -10, 50), so the two entries slow it only once;
		// comparing strings avoids float noise.
		Assert.Equal(new Vector3(0, -2, 10).ToString(), Plane.GetComponent<Rigidbody>().velocity.ToString());
		Assert.True(Active("Panel_Crash"));
		Assert.True(Active("Image_TargetH"));
		// Twenty frames let the camera settle at camPos with its follow script off.
		Do("frames 20");
		Assert.False(Control.camScript.enabled);
		Assert.Equal(Control.camPos.position, Control.mainCamera.transform.position);
		Assert.True(Plane.GetComponent<Rigidbody>().velocity.y > -2);
	}

	[Fact]
	public void EscapePausesAndResumes() {
		Mission(1);
		Do("key escape", "frames 1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.True(Active("Panel_Pause"));
		Do("key escape", "frames 1");
		// Resuming restores a time scale of 0.7, not 1.
		Assert.Equal(0.7f, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.False(Active("Panel_Pause"));
	}

	[Fact]
	public void SoundsPlayByNumber() {
		Mission(1);
		// Sound 3 plays neither clip, 2 plays snd_Gun and 1 plays snd_Wp.
		Do("send GENERAL playSound 3");
		Assert.False(Control.snd_Wp.isPlaying || Control.snd_Gun.isPlaying);
		Do("send GENERAL playSound 2");
		Assert.True(Control.snd_Gun.isPlaying);
		Assert.False(Control.snd_Wp.isPlaying);
		Do("send GENERAL playSound 1");
		Assert.True(Control.snd_Wp.isPlaying);
	}
}
