/*
 * Outside the editor, initializes the AppLovin SDK and preloads an interstitial, then loads scene
 * index 1.
 */
using UnityEngine;

public class gameLoad : MonoBehaviour {
	
	void Awake () {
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
