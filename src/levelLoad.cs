using UnityEngine;

/// <summary>
/// Goes straight to scene build index 3 as soon as this loads.
/// </summary>
public class levelLoad : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Application.LoadLevel(3);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
