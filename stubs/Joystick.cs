// Stand-in for the mobile joystick package, not the package itself: the stick's position, -1..1 on
// each axis, set by the host from the player's stick.
using UnityEngine;

public class Joystick : MonoBehaviour {
	public Vector2 position;
}
