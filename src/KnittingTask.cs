/*
 * Runs a knitting task in which leftPressed and rightPressed must alternate. Each accepted press
 * adds 0.05 to completed, updates the progress bar and sets both hand tweens rotating. Update
 * lowers the knitted item 0.1 per frame toward endPoint's y scaled by completed, and stops the
 * hands 0.5 seconds after the item arrives. When completed reaches 1, Update snaps the item to the
 * end point and finishes the task.
 */
using UnityEngine;

public class KnittingTask : Task {

	public GameObject endPoint;
	public GameObject knittedItem;
	private const float COMPLETION_INC = 0.05f;

	public GameObject leftHand;
	public GameObject rightHand;

	private bool pressedLeft;
	private float completed = 0 ;


	public ProgressBar progressBar;

	/// <summary>
	/// The knitted item's local position from Start, restored by resetTask.
	/// </summary>
	private Vector3 startLocation;

	private const float SPEED = 0.1f;

	private float moveHandTime ;

	public bool hasFinishedTask;

	private bool firstPlay = true;

	// Use this for initialization
	void Start () {
		startLocation = knittedItem.transform.localPosition;
		gameObject.transform.position = new Vector3(0,0,0);
		gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		if(!hasFinishedTask)
		{
			// Exact equality works because the presses clamp completed to 1 once the sum reaches
			// it.
			if(completed == 1)
			{
				hasFinishedTask = true;
				Cleared.SetActive(true);
				SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskComplete);
				// The last press may leave the item short of the end point and the hands moving.
				knittedItem.transform.localPosition = new Vector3(knittedItem.transform.localPosition.x, endPoint.transform.localPosition.y, knittedItem.transform.localPosition.z);
				rightHand.GetComponent<TweenRotation>().enabled = false;
				leftHand.GetComponent<TweenRotation>().enabled = false;
			}else
			{
			
				// The target y is a fraction of endPoint's y: with endPoint at -10 and completed
				// at 0.2 (four accepted presses), the item moves down 0.1 per frame until its y is
				// at or below -2.
				float moveToPoint = endPoint.transform.localPosition.y * completed;
			
				if(knittedItem.transform.localPosition.y > moveToPoint )
				{
					print ("y pos" + moveToPoint);
					knittedItem.transform.localPosition = new Vector3(knittedItem.transform.localPosition.x , knittedItem.transform.localPosition.y - SPEED ,  knittedItem.transform.localPosition.z );
					rightHand.GetComponent<TweenRotation>().enabled = true;
					leftHand.GetComponent<TweenRotation>().enabled = true;
					moveHandTime = 0;
				}else
				{
					
					// The hands keep rotating for half a second after the item stops, because
					// moveHandTime is zeroed while the item moves and by each press.
					if(moveHandTime >= 0.5f)
					{
						rightHand.GetComponent<TweenRotation>().enabled = false;
						leftHand.GetComponent<TweenRotation>().enabled = false;
					}else
					{
						moveHandTime += Time.deltaTime;
					}
					
					
				}
			}
		}
	}
	

	
	public void rightPressed()
	{
		// The first press of either side only records which side went first and adds no progress;
		// after that, a press of the same side as the last one is ignored.
		if(firstPlay)
		{
			firstPlay = false;
			pressedLeft = false;
		}else if(pressedLeft)
		{
			pressedLeft = false;
			completed += COMPLETION_INC;
			progressBar.SetProgress(completed);
			moveHandTime = 0;
			rightHand.GetComponent<TweenRotation>().enabled = true;
			leftHand.GetComponent<TweenRotation>().enabled = true;
			
			if(completed >= 1)
			{
				completed = 1;
			}
		}
	}
	
	public void leftPressed()
	{
		if(firstPlay)
		{
			firstPlay = false;
			pressedLeft = true;
		}else if(!pressedLeft)
		{
			pressedLeft = true;
			completed += COMPLETION_INC;
			progressBar.SetProgress(completed);
			moveHandTime = 0;
			rightHand.GetComponent<TweenRotation>().enabled = true;
			leftHand.GetComponent<TweenRotation>().enabled = true;
			
			if(completed >= 1)
			{
				completed = 1;
			}
		}
	}

	public override bool didFinish()
	{
		return hasFinishedTask;
	}
	
	void closeTaskPressed()
	{
		if(didFinish()==true)
		{
			print (" completed task ");
			completedTask();
		}else
		{
			//task is unfinished 
			closedUnCompleteTask();
			resetTask();
		}
		
		taskManager.CloseTaskPanel ();
		
	}

	public override void resetTask()
	{
		completed = 0;
		hasFinishedTask = false;

		knittedItem.transform.localPosition = startLocation;

		Cleared.SetActive(false);

		progressBar.SetProgress(completed);
	}


}
