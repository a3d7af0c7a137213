/*
 * Runs a two-colour cutting task. Each ScissorScript must finish its cutting animation; then the
 * matching egg plays its TweenPosition once and can be dragged with the pointer into its own
 * target area. Per egg, the flags advance from moved to picked up to placed. Once both eggs are
 * placed, Update stops polling the scissors, marks the task finished, and shows Cleared and plays
 * the completion sound a single time. Start parks the object at startLocation and deactivates it,
 * TaskHasOpened reactivates and resets it, and TaskHasClosed returns it to the position recorded
 * in Start.
 */
using UnityEngine;

public class CutOutEggsTask : Task {

	public ScissorScript scissorBlue;
	public ScissorScript scissorYellow;

	/// <summary>
	/// These are per-egg progress flags: moved means the egg's tween has been started, picked up
	/// means the egg is currently held under the pointer, and placed means it was dropped inside
	/// its area and snapped there.
	/// </summary>
	bool hasMovedBlue;
	bool hasMovedYellow;
	bool hasPickedUpBlue;
	bool hasPickedUpYellow;
	bool hasPlacedBlue;
	bool hasPlacedYellow;


	

	public GameObject blueEgg;
	public GameObject yellowEgg;


	public GameObject blueMoveToArea;
	public GameObject yellowMoveToArea;


	/// <summary>
	/// Local positions captured in Start and restored by resetTask.
	/// </summary>
	Vector3 blueOrigin;
	Vector3 yellowOrigin;

	public bool hasFinishedTask;

	Vector3 gameObjectOrigin;

	// Use this for initialization
	void Start () {
	
		// Kept so TaskHasClosed can return the object here.
		gameObjectOrigin = gameObject.transform.position;
		gameObject.transform.position = startLocation.transform.position;
		blueOrigin = blueEgg.transform.localPosition;
		yellowOrigin = yellowEgg.transform.localPosition;
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {


		// Until both eggs are placed, the scissors and eggs are polled every frame; after that the
		// finished flag latches, so Cleared and the sound fire only once.
		if(hasPlacedBlue == true && hasPlacedYellow )
		{
			if(hasFinishedTask == false)
			{
				hasFinishedTask = true;
				Cleared.SetActive(true);
				SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskComplete);

			}
		}else
		{
			checkScissorsHaveFinished();
		}

		updateRemoveTutorialHand(Time.deltaTime);

	}

	public void checkScissorsHaveFinished() 
	{
		// Each egg is only handled while the other egg is not held, so only one egg can be dragged
		// at a time.
		if(scissorBlue.hasFinished() && hasPickedUpYellow == false)
		{
			updateBlueEgg();
		}

		if(scissorYellow.hasFinished() && hasPickedUpBlue == false)
		{
			updateYellowEgg();
		}
	}

	public void updateBlueEgg()
	{
		// The first call starts the egg's tween from its beginning; every later frame goes to
		// pointer interaction instead.
		if(hasMovedBlue == false)
		{
			hasMovedBlue = true;
			blueEgg.GetComponent<TweenPosition>().ResetToBeginning();
			blueEgg.GetComponent<TweenPosition>().enabled = true;
		}else
		{
			InteractWithBlueEgg();
		}
		
	}

	public void updateYellowEgg()
	{
		if(hasMovedYellow == false)
		{
			hasMovedYellow = true;

			yellowEgg.GetComponent<TweenPosition>().ResetToBeginning();
			yellowEgg.GetComponent<TweenPosition>().enabled = true;

		}else
		{
			InteractWithYellowEgg();
		}
		
	}

	public void InteractWithBlueEgg()
	{
		if(Input.GetButtonDown("Fire1") && !hasPlacedBlue)
		{
			Ray ray = Camera.main.camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			// Picking up requires the ray to hit the egg itself, and the tween is disabled so it
			// no longer moves the egg while it is dragged.
			if(Physics.Raycast(ray, out hit) && blueEgg.transform == hit.transform )
			{
				SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskClick);

				hasPickedUpBlue = true;
				blueEgg.GetComponent<TweenPosition>().enabled = false;


			}
			
		}else if (Input.GetButtonUp("Fire1"))
		{
			if(hasPickedUpBlue == true)
			{
				hasPickedUpBlue = false;
				

				Bounds blueAreaBounds = blueMoveToArea.collider.bounds ; 
				// The egg's z is swapped for the area's z, so only x and y decide containment; a
				// drop outside leaves the egg where it is, still unplaced and able to be picked up
				// again.
				if(blueAreaBounds.Contains(new Vector3 (blueEgg.transform.position.x,blueEgg.transform.position.y,blueMoveToArea.transform.position.z )))
				{
					SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskClick);

					hasPlacedBlue = true;
					blueEgg.transform.position = blueMoveToArea.transform.position;
					print ("hasPlaced blue");
				}
			}
		}else if(hasPickedUpBlue && !hasPlacedBlue)
		{
			// While held, the egg follows the pointer in x and y and keeps its own depth.
			Vector3 mousePos = Camera.main.camera.ScreenToWorldPoint(Input.mousePosition);
			blueEgg.transform.position =new Vector3(mousePos.x,mousePos.y ,blueEgg.transform.position.z);

		}
		
	}

	public void InteractWithYellowEgg()
	{
		if(Input.GetButtonDown("Fire1") && !hasPlacedYellow)
		{
			Ray ray = Camera.main.camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if(Physics.Raycast(ray, out hit) && yellowEgg.transform == hit.transform )
			{
				SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskClick);

				yellowEgg.GetComponent<TweenPosition>().enabled = false;
				hasPickedUpYellow = true;

			}
		}else if(Input.GetButtonUp("Fire1"))
		{
			if(hasPickedUpYellow == true)
			{
				hasPickedUpYellow = false;
				
				Bounds yellowAreaBounds = yellowMoveToArea.collider.bounds;
				if(yellowAreaBounds.Contains(new Vector3(yellowEgg.transform.position.x,yellowEgg.transform.position.y,yellowMoveToArea.transform.position.z )))
				{	
					SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskClick);
					hasPlacedYellow = true;
					yellowEgg.transform.position = yellowMoveToArea.transform.position;
					print ("hasPlaced yellow");
				}
			}
		}else if(hasPickedUpYellow && !hasPlacedYellow)
		{
			
			Vector3 mousePos = Camera.main.camera.ScreenToWorldPoint(Input.mousePosition);
			yellowEgg.transform.position =new Vector3(mousePos.x,mousePos.y ,yellowEgg.transform.position.z);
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
		// Restores the eggs' starting layout and the scissor animations, then clears every flag so
		// the task plays again from the cutting step.
		blueEgg.transform.localPosition = blueOrigin;
		yellowEgg.transform.localPosition = yellowOrigin;

		scissorBlue.resetScissors();
		scissorYellow.resetScissors();

		hasMovedBlue = false;
		hasMovedYellow = false;

		hasPickedUpBlue = false;
		hasPickedUpYellow = false;
		hasPlacedBlue = false;
		hasPlacedYellow = false;

		hasFinishedTask = false;

		Cleared.SetActive(false);

	}

	public override void TaskHasOpened()
	{
		gameObject.SetActive(true);
		gameObject.transform.position = startLocation.transform.position;
		resetTask ();

	}

	public override void TaskHasClosed()
	{
		gameObject.transform.position = gameObjectOrigin;
	}

}
