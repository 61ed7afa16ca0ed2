// Stand-in for the SmoothFollow camera script, not the script itself: each LateUpdate it places its
// object distance behind and height above the target, turned by the target's yaw plus rotationPos
// degrees (0 = behind), looking at the target.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 10;
	public float height = 5;
	public float rotationPos;

	void LateUpdate() {
		if (!target) return;
		Quaternion turn = Quaternion.Euler(0, target.eulerAngles.y + rotationPos, 0);
		transform.position = target.position - turn * Vector3.forward * distance + Vector3.up * height;
		transform.LookAt(target);
	}
}
