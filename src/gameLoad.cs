using UnityEngine;

public class gameLoad : MonoBehaviour {
	
	void Awake () {
		// Sets lastMission to 10 on every launch.
		PlayerPrefs.SetInt("lastMission", 10);
		if(!Application.isEditor){
			AppLovin.InitializeSdk();
			AppLovin.PreloadInterstitial();			
		}
		Application.LoadLevel(1);
	}
	
	
	void Start () {
	}
	
	void Update () {
	}
}
