/*
 * Deactivates its object on load when the current level type is "mission".
 */
using UnityEngine;

public class disableLZ : MonoBehaviour {
	
	void Awake () {
		if(DATA.levelType == "mission"){
			gameObject.SetActive(false);
		}
	}
	
	void Start () {
	}
	
	void Update () {
	}
}
