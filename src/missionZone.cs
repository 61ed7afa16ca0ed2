using UnityEngine;
using UnityEngine.UI;

public class missionZone : MonoBehaviour {
	public GameObject obj_pnlMissionMenu;
	bool isParked;
	public gameplayControl controlScript;
	Button btn_missionMenu;
	myAircraft myAircraftScript;

	void Awake () {
	}

	// Use this for initialization
	void Start () {
		isParked = false;
	}

	void OnEnable () {
		isParked = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Runs on every physics step while the player stays inside. isParked makes parking happen
	/// only once each time the zone is activated for a mission.
	/// </summary>
	void OnTriggerStay (Collider other) {
		if (other.tag == "Player" && !isParked) {
			myAircraftScript = other.gameObject.GetComponent<myAircraft>();
			if (myAircraftScript.gameObject.rigidbody.velocity.magnitude < 2) {
				obj_pnlMissionMenu.SetActive(true);
				myAircraftScript.leftEngine.CurrentEngineState = Engine.EngineState.Off;
				if (myAircraftScript.numberOfEngines == 2) {
					myAircraftScript.rightEngine.CurrentEngineState = Engine.EngineState.Off;	
				}
				myAircraftScript.gameObject.rigidbody.velocity = Vector3.zero;
				myAircraftScript.gameObject.rigidbody.angularVelocity = Vector3.zero;
				// Parking in the latest unlocked mission raises lastMission by one, and it is saved
				// at once.
				if (DATA.missionNum == DATA.lastMission) {
					DATA.lastMission++;
					PlayerPrefs.SetInt("lastMission", DATA.lastMission);
				}
				isParked = true;
				controlScript.setBrakes(true);
			}
		}
	}
}
