using UnityEngine;

/// <summary>
/// Panel that starts hidden and is moved to the world origin when it first starts.
/// </summary>
public class BasicPanel : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		this.gameObject.SetActive(false);
		gameObject.transform.position = new Vector3(0,0,0);
	}
}
