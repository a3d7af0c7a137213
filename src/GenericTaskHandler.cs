/*
 * Plays a click on each button activation and reports TaskId once every button in taskButtons is
 * active. The tutorial hand appears whenever the object is enabled and hides on the first
 * activation. Opening logs a page view, and closing resets all buttons.
 */
using UnityEngine;

public class GenericTaskHandler : TaskLayer {

	public SoundController soundControl;
	public TaskHandler taskHandler;
	public GenericTaskButton [] taskButtons;
	public int TaskId = -1;
	public GameObject tutorialHand;

	void OnEnable(){
		tutorialHand.SetActive (true);
	}

	public void ButtonHasActivated(){
		tutorialHand.SetActive (false);
		soundControl.PlayClipImmediatley (SoundController.ClipName.taskClick);
		for (int i = 0 ; i < taskButtons.Length; i++) {
			if(!taskButtons[i].hasActivated){
				return;
			}		
		}

		taskHandler.CompletedTask (TaskId);
	}

	public override void TaskHasOpened (){
		gameObject.SetActive (true); 
		GoogleAnalytics.Instance.LogPageView("PlayTaskNails");

	}

	public override void TaskHasClosed(){
		gameObject.SetActive (false); 
		for (int i = 0; i < taskButtons.Length; i++) {
			taskButtons[i].ResetButton ();
		}
	}

}
