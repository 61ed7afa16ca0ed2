/*
 * Holds the game's settings and the mission table on one object that survives scene loads. Awake
 * reads the steering mode and the last mission from PlayerPrefs into static fields. Start fills
 * parallel per-mission arrays that are indexed by mission number. Update saves a numbered
 * screenshot each time space is pressed.
 */
using UnityEngine;

public class DATA : MonoBehaviour {
	
	/// <summary>
	/// Compared with "mission" by disableLZ, which deactivates its own object when the two match.
	/// </summary>
	public static string levelType;
	public static int missionNum;
	public static int optSteerMode;
	public static int lastMission;
	
	// Objectives strings
	public string[] objectivesText;
	
	// Mission parameters
	public string[] missionDescription;
	public int[] missionTime;
	public string[] missionAircraft;
	public int[] missionStartPos;
	public string[] missionTargetPos;
	public string[] missionObjectives;
	public string[] missionWeather;
	public float[] missionFuel;
	public float[] missionCargo;
	
	// Free flight parameters
	public string freeAircraft;
	public int freeTime;
	public string freeWeather;
	public int freeLocation;
	
	// For screenshots only
	private int sccount;
	
	
	void Awake() {
		// Keeps this object alive through Application.LoadLevel scene changes, together with its
		// mission arrays and its screenshot counter.
		DontDestroyOnLoad(transform.gameObject);
		// GetInt returns 0 for a missing key, so the default is mode 0, and any stored nonzero
		// value is narrowed to 1.
		if(PlayerPrefs.GetInt("optSteerMode") == 0){
			optSteerMode = 0;
		}
		else{
			optSteerMode = 1;
		}
		// A missing or zero value falls back to mission 1, which is written back so that later
		// runs read 1 instead of 0.
		if(PlayerPrefs.GetInt("lastMission") == 0){
			lastMission = 1;
			PlayerPrefs.SetInt("lastMission", 1);
		}
		else{
			lastMission = PlayerPrefs.GetInt("lastMission");
		}
	}
	
	// Use this for initialization
	void Start () {
		
		
		// Six entries, indices 0 to 5, which is the range of codes used in missionObjectives.
		objectivesText = new string[6];
		objectivesText[0] = "Take off and fly to next waypoint";
		objectivesText[1] = "Fly to next waypoint";
		objectivesText[2] = "Land and park in the marked area";
		objectivesText[3] = "Land your damaged airplane safely on the ground";
		objectivesText[4] = "Fly over the marked area to drop cargo";
		objectivesText[5] = "Carefully fly your damaged airplane to next waypoint";
		
		// Every mission array has 11 slots: slot 0 is a placeholder, and missions 1 to 10 sit at
		// their own number, so a mission number indexes every array directly.
		missionDescription = new string[11];
		missionDescription[0] = "null";
		missionDescription[1] = "Take the Sky Mouse for a test flight around Atolla Island and familiarize yourself with the controls.";
		missionDescription[2] = "Take an early morning flight to Archipello Islands";
		missionDescription[3] = "Fly a fully loaded Sky Mouse to Vulcana Island";
		missionDescription[4] = "Take off with an overloaded Sky Mouse from the sloped field of Vulcana Island and land on the beach of Isabel Island";
		missionDescription[5] = "Take an afternoon flight to Atolla Island with the Twin Hopper";
		missionDescription[6] = "There are reports of hostile rebel gang activity on the Isabel Island. Take the Sky Mouse on a reconnaissance mission around the island.";
		missionDescription[7] = "Fly the Sky Mouse to Nalo Island.";
		missionDescription[8] = "Take an early morning flight with the Twin Hopper. Be redy to deal with an emergency.";
		missionDescription[9] = "There are reports of hostile rebel gangs infiltrating Nano Island. Fly a loaded Twin Hopper out of there and try to reach the airstrip in Archipello Islands";
		missionDescription[10] = "Take a flight in Marianna for a sightseeing tour around Isabel and Vulcana Islands.";
		
		// These arrays are built in Start rather than Awake, so they stay null until this object's
		// Start has run.
		missionTime = new int[11];
		missionAircraft = new string[11];
		missionStartPos = new int[11];
		missionTargetPos = new string[11];
		missionObjectives = new string[11];
		missionWeather = new string[11];
		missionCargo = new float[11];
		missionFuel = new float[11];
		
		missionTime[0] = 6; // NULL
		missionTime[1] = 14;
		missionTime[2] = 6;
		missionTime[3] = 17;
		missionTime[4] = 12;
		missionTime[5] = 17;
		missionTime[6] = 6;
		missionTime[7] = 14;
		missionTime[8] = 12;
		missionTime[9] = 17;
		missionTime[10] = 10;
		
		missionAircraft[0] = "twinHopper"; // NULL
		missionAircraft[1] = "skyMouse";
		missionAircraft[2] = "skyMouse";
		missionAircraft[3] = "skyMouse";
		missionAircraft[4] = "skyMouse";
		missionAircraft[5] = "twinHopper";
		missionAircraft[6] = "skyMouse";
		missionAircraft[7] = "skyMouse";
		missionAircraft[8] = "twinHopper";
		missionAircraft[9] = "twinHopper";
		missionAircraft[10] = "marianna";
		
		missionStartPos[0] = 1; // NULL
		missionStartPos[1] = 1;
		missionStartPos[2] = 2;
		missionStartPos[3] = 3;
		missionStartPos[4] = 4;
		missionStartPos[5] = 6;
		missionStartPos[6] = 4;
		missionStartPos[7] = 6;
		missionStartPos[8] = 2;
		missionStartPos[9] = 7;
		missionStartPos[10] = 5;
		
		// TAKE OFF = 0, FLY = 1, LAND = 2, EMERGENCY LAND = 3, DROP = 4
		missionObjectives[0] = "0"; // NULL
		// Codes are joined by underscores; mission 1 is take off, three fly legs, then land.
		missionObjectives[1] = "0_1_1_1_2";
		missionObjectives[2] = "0_1_2";
		missionObjectives[3] = "0_1_1_1_2";
		missionObjectives[4] = "0_1_2";
		missionObjectives[5] = "0_2";
		missionObjectives[6] = "0_1_1_5_5_5_5_3";
		missionObjectives[7] = "0_1_1_1_2";
		missionObjectives[8] = "0_3";
		missionObjectives[9] = "0_1_5_5_3";
		missionObjectives[10] = "0_1_1_1_1_1_1_1_1_2";
		
		
		
		missionTargetPos[0] = "1"; // NULL
		// Each target string has as many underscore-separated entries as the same mission's
		// objective string and pairs with it by position; for mission 5, "0_2" and "6_5" put take
		// off with 6 and land with 5.
		missionTargetPos[1] = "1_2_3_4_5";
		missionTargetPos[2] = "6_7_8";
		missionTargetPos[3] = "9_10_11_12_13";
		missionTargetPos[4] = "14_15_16";
		missionTargetPos[5] = "6_5";
		// Eight entries, matching the eight codes of missionObjectives[6].
		missionTargetPos[6] = "15_17_18_19_20_21_12_13";
		missionTargetPos[7] = "7_22_23_24_25";
		missionTargetPos[8] = "26_5";
		missionTargetPos[9] = "27_28_29_30_31";
		missionTargetPos[10] = "32_33_34_35_36_37_38_39_12_13";
		
		missionWeather[0] = "Clear"; // NULL
		missionWeather[1] = "Clear";
		missionWeather[2] = "Fair";
		missionWeather[3] = "Fair";
		missionWeather[4] = "Storm";
		missionWeather[5] = "Clear";
		missionWeather[6] = "Fair";
		missionWeather[7] = "Storm";
		missionWeather[8] = "Clear";
		missionWeather[9] = "Storm";
		missionWeather[10] = "Fair";
		
		missionFuel[0] = 100;
		missionFuel[1] = 100;
		missionFuel[2] = 150;
		missionFuel[3] = 150;
		missionFuel[4] = 150;
		missionFuel[5] = 600;
		missionFuel[6] = 150;
		missionFuel[7] = 120;
		missionFuel[8] = 400;
		missionFuel[9] = 600;
		missionFuel[10] = 600;
		
		missionCargo[0] = 100;
		missionCargo[1] = 100;
		missionCargo[2] = 200;
		missionCargo[3] = 200;
		missionCargo[4] = 300;
		missionCargo[5] = 700;
		missionCargo[6] = 20;
		missionCargo[7] = 100;
		missionCargo[8] = 500;
		missionCargo[9] = 700;
		missionCargo[10] = 300;
	}
	
	// Update is called once per frame
	void Update () {
		// GetKeyDown fires only on the frame the key goes down, so holding space takes one
		// screenshot.
		if(Input.GetKeyDown ("space")){
			screenShot();
		}
	}
	
	void OnGUI () {
		
	}
	
	void screenShot(){
		
		// The counter is appended to the name, so successive presses write Screenshot0.png,
		// Screenshot1.png and so on; it starts again at 0 on each run.
		Application.CaptureScreenshot("Screenshot"+sccount.ToString()+".png");
		sccount+=1;
	}
}
