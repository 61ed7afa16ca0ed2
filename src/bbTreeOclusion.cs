/*
 * Removes about half of these objects at random when they load, and shows each one left only while
 * it is within 2000 units of the "Camera" object.
 */
using UnityEngine;

public class bbTreeOclusion : MonoBehaviour {
	
	float distance;
	Transform cameraPos;
	
	void Awake () {
		cameraPos = GameObject.Find("Camera").transform;
		gameObject.GetComponent<MeshRenderer>().enabled = false;
		// Range(0, 100) on ints yields 0 to 99, so each instance is destroyed with a 50% chance.
		if(Random.Range(0, 100) < 50){
			Destroy(gameObject);
		}
	}
	
	void Start () {
		// A random period of 1 to 2 seconds spreads the distance checks of many instances across
		// different frames.
		InvokeRepeating("doOcclusion", 0f, Random.Range(1f, 2f));
	}

	void doOcclusion () {
		distance = Vector3.Distance(transform.position, cameraPos.position);
		if(distance > 2000){
			gameObject.GetComponent<MeshRenderer>().enabled = false;
		}
		else{
			gameObject.GetComponent<MeshRenderer>().enabled = true;
		}
	}
}
