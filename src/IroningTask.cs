/*
 * Runs an ironing minigame. Every frame while unfinished, the tool follows the pointer, a ray
 * through the pointer advances removal on any mark it hits, and the task checks whether all marks
 * are gone. On finishing, the cleared marker shows and the completion sound plays once.
 */
using UnityEngine;

public class IroningTask : Task {

	public tk2dSprite tool;
	public removableMarks[] marks;
	public bool hasFinishedTask =false;
	// Use this for initialization
	void Start () {
		gameObject.transform.position= startLocation.transform.position;
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if (hasFinishedTask==false) {
			Debug.Log ("updateIroning");
						updateTool ();
						updateMarks ();
						hasFinishedTask = hasFinishedMarks ();

						if (hasFinishedTask) {
								Debug.Log ("has finised Ironing");
								//Cleared task
								Cleared.SetActive (true);

								SoundController.Instance.PlayClipImmediatley (SoundController.ClipName.taskComplete);
						}

				} else {

				}
	}

	private void updateTool(){
		Vector3 mousePoint = Camera.main.camera.ScreenToWorldPoint( Input.mousePosition );
		tool.transform.position = new Vector3 (mousePoint.x, mousePoint.y, tool.transform.position.z);
	}

	private void updateMarks() {
		// No press is needed, so simply hovering over a mark advances its removal each frame.
		Ray ray = Camera.main.camera.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit = new RaycastHit ();
		
		if (Physics.Raycast (ray,out hit)) {
			
			for(int i=0; i<marks.Length; i++){
				if(marks[i].transform==hit.transform){
					marks[i].updateRemoval();
				}
			}
		}
	}

	/// <summary>
	/// Every mark is checked without stopping early. Any single unfinished mark keeps the task
	/// open.
	/// </summary>
	private bool hasFinishedMarks() {
		bool hasFinished = true;
		for (int i=0; i<marks.Length; i++) {
		
			if(!marks[i].finishedRemoval()){
				hasFinished=false;
			}
		}
		return hasFinished;
	}

	public override bool didFinish() {
		return hasFinishedTask;
	}
	
	private void closeTaskPressed() {
		if (didFinish ()) {
			Debug.Log (" completed task "); 
			completedTask ();
			
		} else {
			closedUnCompleteTask();
			resetTask ();
		}
		taskManager.CloseTaskPanel ();
		
	}
	
	/// <summary>
	/// Resets every mark and hides the cleared marker, so the task can be played again.
	/// </summary>
	public override void resetTask() {
		hasFinishedTask = false;
		for (int i=0; i<marks.Length; i++) {
			marks [i].resetMark ();
		}

		Cleared.SetActive (false);
	}

}
