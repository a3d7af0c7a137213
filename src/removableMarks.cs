/*
 * A mark that hides itself the first time updateRemoval is called and stays removed until
 * resetMark makes it opaque white and active again.
 */
using UnityEngine;

public class removableMarks : MonoBehaviour {

	private bool hasFinishedRemoval;

	private const float REMOVAL_TIME_NEEDED = 0.05f;

	private float removalTime = 0 ;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void updateRemoval()
	{
		// The flag latches, so later calls do nothing.
		if(hasFinishedRemoval == false)
		{
			print ("finised removal");
			hasFinishedRemoval = true;
			gameObject.SetActive (false);
		}
	}

	public bool finishedRemoval()
	{
		return hasFinishedRemoval;
	}

	public void resetMark()
	{


		gameObject.GetComponent<tk2dSprite>().color = new Vector4(1,1,1,1);
		hasFinishedRemoval = false;
		gameObject.SetActive(true);
	}
}
