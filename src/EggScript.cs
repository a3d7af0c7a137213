using UnityEngine;


/// <summary>
/// Stores its local position at Start so resetPosition can move it back.
/// </summary>
public class EggScript : MonoBehaviour {

	private Vector3 originalPos;



	// Use this for initialization
	void Start () {
		originalPos = gameObject.transform.localPosition;


	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setOriginalPos()
	{
		originalPos = gameObject.transform.localPosition;

	}

	public void resetPosition()
	{
		gameObject.transform.localPosition = originalPos;
	}


}
