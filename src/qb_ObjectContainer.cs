using UnityEngine;

/// <summary>
/// This class serves the same purpose as qb_Group.cs, but does not have features to make objects inside
/// individually selectable in edit mode.
/// </summary>
public class qb_ObjectContainer : MonoBehaviour {
	
	
	
}
