/*
 * Runs the main menu, showing one UI panel at a time. It walks the free-flight setup through
 * aircraft, time, weather and location, storing each choice on the shared DATA component before it
 * loads scene 2. It also pages through missions 1 to 10, starts only unlocked ones, and switches
 * and saves the steering mode. Outside the editor, Start tries to show an interstitial ad on
 * roughly 4 launches in 10.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainMenu : MonoBehaviour {
	/// <summary>
	/// The mission number on display, kept between 1 and 10 by displayMission; it starts at 1, so
	/// index 0 of the mission arrays is never shown.
	/// </summary>
	int dispMission;
	public Button btn_setControls;
	public Text txt_setControls;

	public Text missionDescription;
	public GameObject[] uiPanels;
	public Sprite[] missionAircraft;
	public Image currentMissionAirplane;
	public Text missionTitle;
	public Text txt_selectMission;
	DATA dataScript;

	void Awake() {
		// Found in Awake so the reference exists before Start reads missionDescription from it.
		dataScript = GameObject.Find ("DATA").GetComponent<DATA> ();
	}

	// Use this for initialization
	void Start () {
		setMenuPanel (0);
		dispMission = 1;

		missionDescription.text = dataScript.missionDescription [dispMission];

		if (DATA.optSteerMode == 0) {
			txt_setControls.text = "CONTROL BY JOYSTICK";
		} else {
			txt_setControls.text = "CONTROL BY TILT";
		}

		if (!Application.isEditor) {
			AppLovin.SetUnityAdListener (gameObject.name);
			// Integer Random.Range excludes its upper bound, so r is 1 to 10, and r > 6 (7 to 10)
			// gives an ad attempt on about 4 launches in 10.
			int r = Random.Range (1, 11);

			if (r > 6) {
				if (AppLovin.HasPreloadedInterstitial ()) {
					AppLovin.ShowInterstitial ();
				} else {
					// With no ad ready, this launch only preloads one so a later launch can show
					// it.
					AppLovin.PreloadInterstitial ();
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void settingsMenu () {
		setMenuPanel (6);
	} // settingsMenu ()

	public void missionsMenu () {
		setMenuPanel (5);
	} // missionsMenu ()

	public void freeFlightMenu () {
		setMenuPanel (1);
	} // freeFlightMenu ()

	/// <summary>
	/// Free-flight setup is a chain: each setter stores one choice on dataScript and opens the next
	/// panel (2, 3, 4), and setFreeLocation ends it by loading the scene.
	/// </summary>
	public void setFreeAircraft (string ac) {
		dataScript.freeAircraft = ac;
		setMenuPanel (2);
	} // setFreeAircraft ()

	public void setFreeTime (int time) {
		dataScript.freeTime = time;
		setMenuPanel (3);
	} // setFreeTime ()

	public void setFreeWeather (string weather) {
		if (weather == "Clear") {
			dataScript.freeWeather = "Clear";
		} else if (weather == "Storm") {
			dataScript.freeWeather = "Storm";
		} else if (weather == "Fair") {
			dataScript.freeWeather = "Fair";
		} else {
			// Any unrecognized weather string falls back to "Clear".
			dataScript.freeWeather = "Clear";
		}
		setMenuPanel (4);
	} // setFreeWeather ()

	public void setFreeLocation (int loc) {
		dataScript.freeLocation = loc;
		// levelType is a static on DATA, set before the load so scene 2 can tell free flight from
		// a mission.
		DATA.levelType = "free";
		Application.LoadLevel (2);
	} // setFreeLocation ()

	public void setMenuPanel (int num) {
		// Hides every panel and then shows only uiPanels[num], so num must be a valid index; this
		// class uses 0 to 6.
		foreach (GameObject go in uiPanels) {
			go.SetActive (false);
		}
		uiPanels [num].SetActive (true);
		
	} // setMenuPanel ()

	public void displayMission (int direction) {
		// Moves one step only for +1 or -1 and only inside 1..10; at 10 with +1 it stays 10 and
		// just redraws. Any other direction value also just redraws.
		if (direction == 1 && dispMission < 10 ) {
			dispMission = dispMission + direction;
		} else if (direction == -1 && dispMission > 1) {
			dispMission = dispMission + direction;
		}

		missionDescription.text = dataScript.missionDescription [dispMission];
		currentMissionAirplane.sprite = missionAircraft [dispMission];
		missionTitle.text = "MISSION " + dispMission.ToString ();
		// Missions up to DATA.lastMission count as unlocked.
		if (dispMission <= DATA.lastMission) {
			txt_selectMission.text = "SELECT";
		} else {
			txt_selectMission.text = "LOCKED";
		}
	} // displayMission ()

	public void loadMission () {
		// missionNum is recorded even for a locked mission, but the scene loads only when it is
		// unlocked.
		DATA.missionNum = dispMission;
		if (dispMission <= DATA.lastMission) {
			DATA.levelType = "mission";
			Application.LoadLevel (2);
		}
	}

	public void setControlMode () {
		// Flips between 0 (joystick) and 1 (tilt), sets the label to the new mode and persists it
		// under "optSteerMode".
		if (DATA.optSteerMode == 0) {
			txt_setControls.text = "CONTROL BY TILT";
			DATA.optSteerMode = 1;
			PlayerPrefs.SetInt("optSteerMode", 1);
		} else {
			txt_setControls.text = "CONTROL BY JOYSTICK";
			DATA.optSteerMode = 0;
			PlayerPrefs.SetInt("optSteerMode", 0);
		}
	} // setControlMode()

	public void quitGame () {
		Application.Quit();
	} // quitGame ()

	private void onAppLovinEventReceived(string ev) {
		// Only the hidden-interstitial event acts: once an ad closes, the next one is preloaded.
		if (ev.Contains("DISPLAYEDINTER")) {
		}
		else if (ev.Contains("HIDDENINTER")) {
			AppLovin.PreloadInterstitial ();
		}
		else if (ev.Contains("LOADEDINTER")) {
		}
		else if (ev.Equals("LOADINTERFAILED")) {
		}
	}
}
