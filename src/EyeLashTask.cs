/*
 * Runs a tap minigame. Each press casts a ray, and the first tap on each eyelash plays a spring
 * sound, starts its scale tween and marks it done. When all eyelashes are marked, the cleared
 * marker and completion sound appear once, and the update stops. The tool sprite follows the
 * pointer until then.
 */
using UnityEngine;


public class EyeLashTask : Task {

	public GameObject[] eyeLashes;
	public GameObject tool;

	private bool[] eyelashesFinished;
	private bool hasFinishedTask = false;

	// Use this for initialization
	void Start () {
		gameObject.transform.position= startLocation.transform.position;
		gameObject.SetActive(false);
		// The done flags are sized to match eyeLashes, so the two arrays line up index by index.
		eyelashesFinished = new bool[eyeLashes.Length];
	}
	
	// Update is called once per frame
	void Update () {
		if (hasFinishedTask==false) {
						updateEyeLashes ();
						hasFinishedTask = hasFinishedEyeLashes ();

						if (hasFinishedTask) {
								//Cleared task
								Cleared.SetActive (true);

								SoundController.Instance.PlayClipImmediatley (SoundController.ClipName.taskComplete);
						}

						updateTool ();
				}
	}

	private void updateTool(){
		Vector3 mousePoint = Camera.main.camera.ScreenToWorldPoint( Input.mousePosition );
		tool.transform.position = new Vector3 (mousePoint.x, mousePoint.y, tool.transform.position.z);
	}
		
	private void updateEyeLashes() {

				// Acts only on the frame the button goes down, so a held press counts once.
				if (Input.GetButtonDown ("Fire1")) {
						Ray ray = Camera.main.camera.ScreenPointToRay (Input.mousePosition);
						RaycastHit hit = new RaycastHit ();
			
						if (Physics.Raycast (ray,out hit)) {


								for (int i = 0; i < eyeLashes.Length; i++) {
				
										// Already-done eyelashes are skipped, so a second tap does
										// nothing.
										if (hit.transform == eyeLashes [i].transform && eyelashesFinished[i]==false) {
											SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.eyeLashSpring);
								
												updateRemoveTutorialHand(1);
												
												eyelashesFinished[i]=true;
												
												// Rewinding before enabling makes the scale tween
												// replay from its start on every use.
												eyeLashes [i].GetComponent<TweenScale> ().ResetToBeginning ();
												eyeLashes [i].GetComponent<TweenScale> ().enabled = true;
												// Turning the collider off keeps this eyelash from
												// catching later raycasts.
												eyeLashes [i].collider.enabled=false;
										}
					

								}
						}
				}
	}
	
	/// <summary>
	/// Returns false at the first undone eyelash. An empty array counts as finished.
	/// </summary>
	private bool hasFinishedEyeLashes() {
		for (int i = 0; i < eyeLashes.Length; i++) {
			if (eyelashesFinished [i]==false) {
				return false;
			}
		}
		return true;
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
	/// Rewinds and stops each tween, clears its flag and re-enables its collider so the eyelash can
	/// be tapped again.
	/// </summary>
	public override void resetTask() {

		 hasFinishedTask = false;

		for (int i = 0; i < eyeLashes.Length; i++) {
			
			eyeLashes [i].GetComponent<TweenScale>().ResetToBeginning ();
			eyeLashes [i].GetComponent<TweenScale>().enabled = false;
			eyelashesFinished[i]=false;
			eyeLashes [i].collider.enabled=true;
		}
		Cleared.SetActive (false);
	}
}
