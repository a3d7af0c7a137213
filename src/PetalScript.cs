/*
 * Moves one petal to moveToPoint with its TweenPosition and then hides it; the tween being
 * disabled is taken as the end of the move.
 */
using UnityEngine;

public class PetalScript : MonoBehaviour {

	private bool isMoving;
	public bool finishedMoving;

	private Vector3 originalPos;

	public GameObject moveToPoint;

	// Use this for initialization
	void Start () {
		isMoving = false;
		finishedMoving = false;
		originalPos = gameObject.transform.localPosition;
	}

	public void setOriginalPos()
	{
		originalPos = gameObject.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		if(isMoving && !finishedMoving)
		{
		
			// Finishing takes two frames: this frame sets finishedMoving, and the next one
			// deactivates the object, which the task's completion check watches.
			if(!gameObject.GetComponent<TweenPosition>().enabled)
			{
				finishedMoving = true;
				print ("finished moving ");
			}
			
		}else if(finishedMoving)
		{
			gameObject.SetActive(false);
		}
	}

	public void startMoving()
	{
		if(!isMoving)
		{
			print ("start moving");
			isMoving  = true;
			TweenPosition tweenPos = gameObject.GetComponent<TweenPosition>();
			// World positions are taken at the moment of the click, so the tween starts from
			// wherever the petal is.
			tweenPos.from = gameObject.transform.position ;
			tweenPos.to = moveToPoint.transform.position ;
			tweenPos.ResetToBeginning();
			tweenPos.enabled = true;
		}
	
	}

	public void resetPos()
	{
		gameObject.GetComponent<TweenPosition>().enabled = false;
		finishedMoving = false;
		isMoving  = false;
		gameObject.SetActive(true);

		gameObject.transform.localPosition = originalPos;

	}

}
