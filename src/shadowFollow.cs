using UnityEngine;

public class shadowFollow : MonoBehaviour {
	Transform target;
	Vector3 temp;

	// Use this for initialization
	void Start () {
		target = GameObject.FindGameObjectWithTag ("Player").transform;
		gameObject.GetComponent<Projector> ().orthographicSize = target.gameObject.GetComponent<myAircraft> ().shadowSize;
	}
	
	// Update is called once per frame
	void Update () {
		if (target) {
			temp.x = target.position.x;
			temp.z = target.position.z;
			// The projector sits 20 units above the target, pointing straight down and turned to
			// the target's yaw.
			temp.y = target.position.y + 20;
			transform.position = temp;
			transform.eulerAngles = new Vector3(90, target.eulerAngles.y, 0);
		} else if (GameObject.FindGameObjectWithTag ("Player")) {
			// When the target is destroyed, this finds the Player-tagged object again, once one
			// exists, and reapplies its shadow size.
			target = GameObject.FindGameObjectWithTag ("Player").transform;
			gameObject.GetComponent<Projector> ().orthographicSize = target.gameObject.GetComponent<myAircraft> ().shadowSize;
		}
	}
}
