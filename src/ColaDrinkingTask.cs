/*
 * Counts alternating left and right presses. A press counts only when the other side was pressed
 * last, up to 16 taps, and each counted tap shows the matching drink frame. Update finishes the
 * task once the count reaches 16, showing Cleared and playing the completion sound.
 */
using UnityEngine;

public class ColaDrinkingTask : Task {
	public tk2dSprite drink;
	private int tapCount;
	public bool hasFinishedTask;
	private bool pressedLeftLast;

	// Use this for initialization
	void Start () 
	{
		// With left marked as last, the first press that counts must be a right press.
		pressedLeftLast = true;
		this.gameObject.transform.position = startLocation.transform.position;
		this.gameObject.SetActive(false);
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!hasFinishedTask)
		{
			// Finishing is detected in Update rather than at the tap, so it happens on the frame
			// after the sixteenth tap.
			if(tapCount >= 16)
			{
				hasFinishedTask = true;
				Cleared.SetActive(true);
				SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskComplete);

			}
		}
	}
	public void pressedLeft()
	{
		if(pressedLeftLast == false)
		{
			pressedLeftLast = true;

			if(tapCount < 16)
			{
				updateRemoveTutorialHand(1f);
				SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskClick);
				tapCount++;
				
				updateDrink();
			}

		}
	}
	public void pressedRight()
	{
		if(pressedLeftLast == true)
		{
			pressedLeftLast = false;
			if(tapCount < 16)
			{
				updateRemoveTutorialHand(1f);
				SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskClick);
				tapCount++;
				
				updateDrink();
			}

		}
	}
	private void updateDrink()
	{
		if(tapCount <= 9)
		{
			// Pads the number to two digits: tap 3 gives "cola 03" and tap 12 gives "cola 12".
			drink.SetSprite("cola 0"+tapCount);
		}
		else
		{
			drink.SetSprite("cola "+tapCount);
		}
	}
	public override bool didFinish ()
	{
		return hasFinishedTask;
	}

	private void closeTaskPressed()
	{
		
		if(didFinish())
		{
			Debug.Log(" completed task ");
			completedTask();
		}
		else
		{
			closedUnCompleteTask();
			resetTask();
		}
		taskManager.CloseTaskPanel();
		
	}

	public override void resetTask ()
	{
		hasFinishedTask = false;
		Cleared.SetActive(false);
		drink.SetSprite("cola 01");
		tapCount = 0;

		
	}
}
