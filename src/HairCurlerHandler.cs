/*
 * Plays a curler sound on each activation and reports task 7 once every curler button is active.
 * Closing hides and rewinds every curler.
 */
using UnityEngine;

public class HairCurlerHandler : TaskLayer {
	public SoundController soundControl;
	public TaskHandler taskHandler;

	public HairCurlerButton [] CurlerButtons;
	
	
	// Use this for initialization
	void Start () {
	}
	
	public void CurlerActivated(){
		soundControl.PlayClipImmediatley (SoundController.ClipName.hairCurler);
		// Returns at the first inactive curler, so only the last activation completes the task.
		for (int i = 0; i < CurlerButtons.Length; i++) {
			if(!CurlerButtons[i].hasActivated)
				return;
		}
	
		taskHandler.CompletedTask (7); // Completed Task 7
	}
	
	public override void TaskHasOpened (){
		gameObject.SetActive (true); 
	}
	
	public override void TaskHasClosed(){
		gameObject.SetActive (false); 
		for (int i = 0; i < CurlerButtons.Length; i++) {
			CurlerButtons[i].ResetCurler();
		}
	
	}


}
