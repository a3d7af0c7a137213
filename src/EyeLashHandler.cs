/*
 * Completes an eyelash task once every button in lashButtons is active, then reports taskId. Each
 * frame it casts rays from touches at the buttons. For taskId 0 only touches that have just begun
 * count, while other ids test every touch on every frame, so dragging can activate several
 * buttons.
 */
using UnityEngine;

public class EyeLashHandler : TaskLayer {

	public SoundController soundControl;
	public TaskHandler taskHandler;
	public int taskId;

	public EyeLashButton[] lashButtons;

	// Use this for initialization
	void Start () {
	
	}

	public void EyeLashActivated(){

		if (taskId == 0) {
			soundControl.PlayClipImmediatley (SoundController.ClipName.eyeLashSpring);
		} else {
			soundControl.PlayClipImmediatley (SoundController.ClipName.taskClick);		
		}

		// Returns at the first inactive button, so only the activation that finishes the set
		// reports the task.
		for (int i = 0; i < lashButtons.Length; i++) {
			if (!lashButtons[i].hasActivated)
				return;
		}
	
		taskHandler.CompletedTask (taskId);

	}

	public override void TaskHasOpened (){
		gameObject.SetActive (true); 
	}
	
	public override void TaskHasClosed(){
		gameObject.SetActive (false); 
		for (int i = 0; i < lashButtons.Length; i++) {
			lashButtons[i].ResetLash();
		}
	}

	// Update is called once per frame
	void Update () {

		if (gameObject.activeSelf) {
			if (taskId == 0) {
				for (int i = 0; i < Input.touchCount; i++) {
					if (Input.GetTouch (i).phase == TouchPhase.Began) {
						Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch (i).position);
						CheckRaycastToButton (ray);
					}
				}

			} else {
				for (int i = 0; i < Input.touchCount; i++) {
					Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch (i).position);
					CheckRaycastToButton (ray);
				}
			}

		}

	}

	private void CheckRaycastToButton(Ray ray){
		RaycastHit outHit;

		if (Physics.Raycast (ray, out outHit, 100)) {
			for (int j = 0; j < lashButtons.Length; j++) {
				// Buttons are matched by transform name, so each button needs a distinct name.
				if (outHit.transform.name == lashButtons[j].transform.name){
					lashButtons[j].ActivateEyelash();
					break;
				}
			}
		}
	
	}



}
