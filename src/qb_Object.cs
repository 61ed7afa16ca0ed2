using UnityEngine;

/// <summary>
/// This is the universal object class for the Quick Build object toolkit system.
/// </summary>
public class qb_Object : MonoBehaviour {
	
}
