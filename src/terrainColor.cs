/*
 * Caches the TOD_Sky component of the "Sky Dome" object in Awake, and this object's renderer
 * material in Start.
 */
using UnityEngine;

public class terrainColor : MonoBehaviour {
	
	TOD_Sky sky;
	Material mat;
	
	float cValue;
	
	void Awake () {
		sky = GameObject.Find("Sky Dome").GetComponent<TOD_Sky>();
	}
	
	void Start () {
		mat = gameObject.renderer.material;
	}

	void Update () {
		
	}
}
