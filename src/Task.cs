/*
 * Base class for a task panel. Start moves the panel to the origin and deactivates it, and virtual
 * hooks handle opening, closing, resetting and the finish check, which returns false unless
 * overridden. closeTaskPressed reports completion and logs an event when didFinish is true, and
 * calls resetTask otherwise. In both cases it then asks the task manager to close the panel.
 */
using UnityEngine;

public class Task : MonoBehaviour {

	public GameObject startLocation;
	public TaskHandler taskManager;
	public int TaskId;
	public GameObject Cleared;
	public GameObject tutorialHand;
	private float TUTORIAL_HAND_REMOVAL_TIME = 3.0f;
	private float removeTutorialHand;

	// Use this for initialization
	void Start () {
		gameObject.transform.position = new Vector3 (0f, 0f, 0f);
		gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void openTask(){
	}

	private void closeTask(){
	}

	public void completedTask(){
		taskManager.CompletedTask (TaskId);
		GoogleAnalytics.Instance.LogEvent ("Task", "completed", string.Empty, TaskId);
	}

	public void closedUnCompleteTask(){
		GoogleAnalytics.Instance.LogEvent ("Task", "closed uncompleted", string.Empty, TaskId);
	}

	private void closeTaskPressed(){
		if (didFinish ()) {
			Debug.Log (" completed task ");
			completedTask();
		} else {
			Debug.Log("reset");
			resetTask();
		}
		taskManager.CloseTaskPanel ();
	}

	public virtual bool didFinish(){
		return false;
	}

	public virtual void TaskHasOpened(){
		gameObject.SetActive (true);
	}

	public virtual void TaskHasClosed(){
		gameObject.SetActive (false);
		showTutorialHand ();
	}

	public virtual void resetTask(){
		Debug.Log ("override reset tasks");
	}

	/// <summary>
	/// Hides the tutorial hand once the accumulated time reaches 3 seconds. The timer advances only
	/// while the hand is active, and showTutorialHand sets it back to zero.
	/// </summary>
	public void updateRemoveTutorialHand(float updateTime){
		if (tutorialHand.activeSelf) {
			removeTutorialHand += updateTime;
			if(removeTutorialHand >= TUTORIAL_HAND_REMOVAL_TIME){
				tutorialHand.SetActive(false);
			}
		}
	}
	
	public void showTutorialHand(){
		removeTutorialHand = 0f;
		tutorialHand.SetActive (true);
	}

}
