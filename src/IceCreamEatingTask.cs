/*
 * Each click casts a 2D point ray at the pointer and hands any hit to every RemovalMaskScript not
 * yet destroyed. After each click the task is finished once all of them are destroyed, which shows
 * Cleared and plays the completion sound.
 */
using UnityEngine;

public class IceCreamEatingTask : Task {
	public RemovalMaskScript[] removalableObjects;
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
			if(Input.GetButtonDown("Fire1"))
			{
				// Every click advances the tutorial hand by 0.5, whether or not the ray hits
				// anything.
				updateRemoveTutorialHand(0.5f);
				updateRemovableObjects();
			}

		}
	}
	private void updateRemovableObjects()
	{
		bool complete= true;
		RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
		
		if(hit)
		{
			for(int i=0 ;i<removalableObjects.Length;i++)
			{
				if(!removalableObjects[i].destroyed)
				{
					removalableObjects[i].UpdateObjectWithRay(hit);
					
				}
			}
		}
		// Completion is checked even when the ray missed. With an empty array, the first click
		// finishes the task.
		for(int i=0 ;i<removalableObjects.Length;i++)
		{
			if(!removalableObjects[i].destroyed)
			{
				complete = false;
				
			}
		}
		hasFinishedTask = complete;
		if(hasFinishedTask)
		{
			Cleared.SetActive(true);
			SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskComplete);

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
		Debug.Log("reset IceCream task");
		// Each mask restores its own texture, which lets the task be played again from the start.
		for(int i=0 ;i<removalableObjects.Length;i++)
		{
			removalableObjects[i].resetTexture();
			
		}
		hasFinishedTask = false;
		Cleared.SetActive(false);
	}
	public override void TaskHasOpened()
	{
		Debug.Log(" open task");
		this.gameObject.SetActive(true);
		gameObject.transform.position = startLocation.transform.position;
	}
}
