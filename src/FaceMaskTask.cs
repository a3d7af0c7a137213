/*
 * While unfinished, casts a 2D point ray at the pointer every frame and passes any hit to its one
 * RemovalMaskScript. It finishes when that script's isFinished returns true. resetTask hides the
 * panel and moves it back to its start, and TaskHasOpened shows it again.
 */
using UnityEngine;

public class FaceMaskTask : Task {
	public RemovalMaskScript removableObject;
	public bool hasFinishedTask;
	// Use this for initialization
	void Start () 
	{

		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!hasFinishedTask)
		{
			updateRemovableObjects();
			hasFinishedTask = removableObject.isFinished();
			if(hasFinishedTask)
			{
				Cleared.SetActive(true);
				SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskComplete);
			}
		}
	}
	private void updateRemovableObjects()
	{
		// A zero direction makes this a test at the pointer point. It runs with no button check,
		// so it happens every frame.
		RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
		
		if(hit)
		{
			if(!removableObject.destroyed && removableObject.UpdateObjectWithRay(hit))
			{

				// Advances the tutorial hand by frame time, and only on frames where
				// UpdateObjectWithRay returns true.
				updateRemoveTutorialHand(Time.deltaTime);
			}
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
			Debug.Log("  completed task ");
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
		this.gameObject.transform.position = startLocation.transform.position;

		removableObject.resetTexture();

		hasFinishedTask = false;
		Cleared.SetActive(false);
		this.gameObject.SetActive(false);
	}
	public override void TaskHasOpened()
	{

		Debug.Log(" open task");
		this.gameObject.SetActive(true);
		gameObject.transform.position = startLocation.transform.position;
	}

}
