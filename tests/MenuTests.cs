using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play {

	[Fact]
	public void LaunchReachesTheMenuAndKeepsProgressAndControlMode() {
		Launch();
		Assert.True(Active("Panel_Main"));
		Assert.Equal(11, Data.missionDescription.Length);
		Assert.Equal(1, DATA.lastMission);
		Assert.Equal(1, PlayerPrefs.GetInt("lastMission"));
		Do("send mainMenu setControlMode");
		PlayerPrefs.SetInt("lastMission", 3);
		Launch();
		Assert.Equal(3, DATA.lastMission);
		Assert.Equal(1, DATA.optSteerMode);
		Assert.Equal("CONTROL BY TILT", Get<Text>("Text_SetControls").text);
	}

	[Fact]
	public void SpaceKeyWritesNumberedScreenshots() {
		Launch();
		Do("key space", "frames 1", "frames 1", "key space", "frames 1");
		Assert.Equal(new[] { "Screenshot0.png", "Screenshot1.png" }, Directory.GetFiles(folder, "*.png").Select(Path.GetFileName).OrderBy(n => n));
		Assert.Equal(0x89, File.ReadAllBytes(Path.Combine(folder, "Screenshot0.png"))[0]);
	}

	[Fact]
	public void EachMenuShowsExactlyOnePanel() {
		Launch();
		string[] panels = { "Panel_Main", "Panel_FreeAircraft", "Panel_FreeTime", "Panel_FreeWeather", "Panel_FreeLocation", "Panel_Missions", "Panel_Settings" };
		foreach (string call in new[] { "settingsMenu:6", "missionsMenu:5", "freeFlightMenu:1", "setFreeAircraft skyMouse:2", "setFreeTime 9:3", "setFreeWeather Fair:4", "setMenuPanel 0:0" }) {
			string[] parts = call.Split(':');
			Do("send mainMenu " + parts[0]);
			Assert.Equal(new[] { panels[int.Parse(parts[1])] }, panels.Where(Active));
		}
	}

	[Fact]
	public void BrowsingStaysWithinTheMissionsAndOnlyUnlockedOnesLoad() {
		Launch();
		Do("send mainMenu missionsMenu", "send mainMenu displayMission -1");
		Assert.Equal("MISSION 1", Get<Text>("Text_MissionTitle").text);
		Assert.Equal("SELECT", Get<Text>("Text_SelectMission").text);
		for (int i = 0; i < 12; i++) Do("send mainMenu displayMission 1");
		Assert.Equal("MISSION 10", Get<Text>("Text_MissionTitle").text);
		Assert.Equal(Data.missionDescription[10], Get<Text>("Text_MissionDescription").text);
		Assert.Equal("missionAircraft_10", Get<Image>("Image_MissionAircraft").sprite.name);
		Assert.Equal("LOCKED", Get<Text>("Text_SelectMission").text);
		Do("send mainMenu loadMission", "frames 3");
		Assert.True(Active("Panel_Missions"));
		for (int i = 0; i < 9; i++) Do("send mainMenu displayMission -1");
		Do("send mainMenu loadMission", "frames 1");
		Assert.True(Active("levelLoad"));
		Do("frames 2");
		Assert.Equal("skyMouse(Clone)", Plane.gameObject.name);
		Assert.Equal(1, DATA.missionNum);
	}

	[Fact]
	public void FreeFlightTakesTheChosenAircraftHourWeatherAndPlace() {
		foreach (string weather in new[] { "Storm", "Fair", "Snow" }) {
			Free("twinHopper", 8, weather, 3);
			Assert.Equal("twinHopper(Clone)", Plane.gameObject.name);
			Assert.Equal(3000, Plane.transform.position.x);
			Assert.Equal(8, Control.skyScript.Cycle.Hour);
			Assert.Equal(weather == "Storm" ? TOD_WeatherType.Storm : weather == "Fair" ? TOD_WeatherType.Custom : TOD_WeatherType.Clear, Control.weatherScript.Weather);
			Assert.Equal(weather == "Storm" ? 0.001f : 0.0001f, RenderSettings.fogDensity);
			Assert.Equal(500, Plane.fuelOnBoard, 3);
			Assert.Equal(0, Plane.cargoOnBoard);
			Assert.DoesNotContain(Control.allTargets, t => t.activeSelf);
			Assert.Equal("", Objective);
			Assert.False(Active("Image_Target"));
		}
		Assert.Equal("Clear", Data.freeWeather);
	}

	[Fact]
	public void ControlModeTogglesIsSavedAndTiltSteers() {
		Launch();
		Do("send mainMenu setControlMode", "send mainMenu setControlMode");
		Assert.Equal(0, PlayerPrefs.GetInt("optSteerMode"));
		Assert.Equal("CONTROL BY JOYSTICK", Get<Text>("Text_SetControls").text);
		Do("send mainMenu setControlMode");
		Assert.Equal(1, PlayerPrefs.GetInt("optSteerMode"));
		Do("send mainMenu loadMission", "frames 3");
		Assert.False(Active("JoystickRight"));
		Do("tilt 0.5 0 -1", "frames 1");
		Assert.Equal(0.65f, Plane.leftAeleron.Controller.Value, 4);
		Assert.Equal(1, Plane.rightElevator.Controller.Value);
	}

	static int Seed(bool ad) {
		for (int s = 0; ; s++) {
			UnityEngine.Random.seed = s;
			if (UnityEngine.Random.Range(1, 11) > 6 == ad) return s;
		}
	}

	[Fact]
	public void AnInterstitialIsShownOnlyWhenDueAndAnotherIsPreloadedAfterIt() {
		foreach (bool due in new[] { false, true }) {
			PlayerLoop.StartGame();
			UnityEngine.Random.seed = Seed(due);
			string shown = Do("frames 2");
			Assert.Equal(due, shown.Contains("DISPLAYEDINTER"));
			Assert.True(AppLovin.HasPreloadedInterstitial());
		}
	}

	[Fact]
	public void ReturnsToTheMainMenuWithDataKept() {
		Mission(1);
		DATA data = Data;
		Do("send GENERAL loadMainMenu", "frames 2");
		Assert.True(Active("Panel_Main"));
		Assert.False(Active("GENERAL"));
		Assert.Same(data, Data);
	}
}
