using UnityEngine;

/// <summary>
/// This class serves the same purpose as qb_ObjectContainer.cs (primarily groups objects and allows them to be
/// manipulated as a collective unit), but also allows the objects inside to be selected and edited in the Editor
/// </summary>
public class qb_Group : MonoBehaviour {
	
	public string groupName;
	
	// not in use yet
	private bool visible;
	private bool frozen;
	
	/// <summary>
	/// When a new object is placed, make it a child of this qb_Group object
	/// </summary>
	/// <param name='newObject'>
	/// New object.
	/// </param>
	public void AddObject(GameObject newObject)
	{
		newObject.transform.parent = this.transform;
	}
	
	// not in use yet
	#region Property management

	public void Hide()
	{
		visible = false;
	}
	
	public void Show()
	{
		visible = true;
	}
	
	public void Freeze()
	{
		frozen = true;
	}
	
	public void UnFreeze()
	{
		frozen = false;
	}

	#endregion	
	
	public void CleanUp()
	{
		// DestroyImmediate removes the group and every child parented here by AddObject right
		// away, instead of at the end of the frame.
		DestroyImmediate(gameObject);
	}
}
