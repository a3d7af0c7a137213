using UnityEngine;

/// <summary>
/// Hammer that follows the pointer and plays its swing on each tap.
/// </summary>
public class Hammer : MonoBehaviour
{
	public GameObject hammer;
	// Use this for initialization
	void Start () 
	{
	
	}
	//	move the hammer to the mouse pos
	public void updateTool()
	{

		var mp = Camera.main.camera.ScreenToWorldPoint(Input.mousePosition);
		// Keeps the hammer's own z so its draw depth does not change.
		this.gameObject.transform.position = new Vector3(mp.x,mp.y,this.gameObject.transform.position.z);
		
	}
	public void hammerTime()
	{
		hammer.animation.Play("hammer");
		
		
	}
}
