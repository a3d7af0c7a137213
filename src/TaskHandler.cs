/*
 * Coordinates the task panels. Opening a task shows its panel and brush and disables every task
 * button. If the boss is watching, the panel closes again after 0.2 s and the boss catches the
 * employee. Closing re-enables the unfinished buttons and ends the game once every task is
 * complete. Completing a task awards its score and marks its button.
 */
using UnityEngine;
using System.Collections;

public class TaskHandler : MonoBehaviour {

	public PointsController pointControl;
	public SoundController soundControl;
	public BossAnimation Boss;
	public BrushHandler brushHandler;

	public tk2dButtonScript[] taskButtons;
	public GameObject CompleteLayer;
	public GameObject GameLayer;

	public Task[] TaskPanels;
	private bool[] completedTasks;



	private bool TaskPanelShowing;
	private int activePanel;

	/// <summary>
	/// Scores indexed by the zero-based task number. For example, CompletedTask(3) adds 2000.
	/// </summary>
	private int[] taskScores = new int[]{1500,1500,1500,2000,2500,1200,2000,1000};
    
	void Start () {
		gameObject.SetActive (false);
		completedTasks = new bool[taskButtons.Length];
		for (int i = 0; i < completedTasks.Length; i++) {
			completedTasks[i] = false;
		}

		gameObject.transform.localPosition = new Vector3 (0, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
	}

	public void ShowTaskWithType(int type) {
		gameObject.SetActive (true);
		// The type is one-based, so type 1 opens TaskPanels[0]. activePanel keeps the one-based
		// value for closing.
		TaskPanels [type-1].TaskHasOpened ();
		brushHandler.ShowBrushForType (type);

		activePanel = type;
		TaskPanelShowing = true;

		DisableAllTaskButtons ();

		// Checked once, at the moment the panel opens. The short delay lets the panel appear
		// before the catch.
		if (Boss.BossIsWatching) {
			StartCoroutine(DelayedCaughtByBoss ());
		}

	}

	IEnumerator DelayedCaughtByBoss()
	{
		yield return new WaitForSeconds(0.2f);
		
		CloseTaskPanel ();
		
		Boss.BossHasCaughtEmployee ();
		
	}

	public void CloseTaskPanel() {
		TaskPanelShowing = false;
		gameObject.SetActive (false);
		
		// Relies on activePanel from the last ShowTaskWithType call, so a close must come after an
		// open.
		TaskPanels [activePanel-1].TaskHasClosed ();
		brushHandler.HideBrush ();
		EnableIncompleteTaskButtons ();

		
		bool allCompleted = true;
		
		// The game counts as complete only when every task flag is set. This check runs on every
		// close.
		for (int i=0; i<completedTasks.Length; i++) {

			if(!completedTasks[i]) {
				allCompleted = false;
			}
		}

		if (allCompleted) {
			GameComplete();
		}
		
	}

	private void DisableAllTaskButtons() {
		for (int i = 0; i < taskButtons.Length; i++) {
		
			taskButtons [i].SetEnabled (false);
		
		}
	}
	
	private void EnableIncompleteTaskButtons() {
		for (int i = 0; i < taskButtons.Length; i++) {
			
			if(!completedTasks[i]) {
				taskButtons [i].SetEnabled (true);
			}
			
		}
	}

	/// <summary>
	/// taskNum is zero-based, unlike the type used to open panels. It marks the task done, locks
	/// and restyles its button, and adds that task's score.
	/// </summary>
	public void CompletedTask(int taskNum) {
		completedTasks [taskNum] = true;
		taskButtons [taskNum].SetEnabled (false);
		taskButtons [taskNum].gameObject.GetComponent<TaskButton> ().SetTaskComplete (true);
	
		pointControl.AddScore (taskScores [taskNum]);
	}

	public void SetPanelEnabled(bool enable) {
		for (int i = 0; i < taskButtons.Length; i++) {
		
			taskButtons [i].SetEnabled (enable);
		
		}
	}

	public void ResetTasks() {
		for (int i = 0; i < taskButtons.Length; i++) {
		
			completedTasks[i] = false;
			taskButtons [i].SetEnabled (true);
			taskButtons [i].gameObject.GetComponent<TaskButton> ().SetTaskComplete (false);

			// Pairs each button's index with the panel at the same index, so TaskPanels needs at
			// least as many entries as taskButtons.
			TaskPanels[i].resetTask();
		}
		
	}

	public bool GetTaskPanelShowing(){
		return TaskPanelShowing;
	}

	private void GameComplete() {
		GoogleAnalytics.Instance.LogEvent ("Game", "Completed", "", 0);
		soundControl.PlayMenuMusic ();

		GameLayer.SetActive (false);
		pointControl.CompleteGame (true);
		CompleteLayer.SetActive (true);
	}
}
