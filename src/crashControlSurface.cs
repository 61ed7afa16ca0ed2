/*
 * Disables this object's ControlSurface component whenever it collides with something that is not
 * on layer 8.
 */
using UnityEngine;

public class crashControlSurface : MonoBehaviour {
	
	ControlSurface localSurface;
	
	void Awake () {
		localSurface = gameObject.GetComponent<ControlSurface>();
	}
	
	void Start () {
	}
	
	void Update () {
	}
	
	void OnCollisionEnter(Collision collision) {
		print ("ass");
		if(collision.collider.gameObject.layer != 8){
			localSurface.enabled = false;
		}
	}
}
