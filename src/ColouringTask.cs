/*
 * Runs a colouring minigame. While it is unfinished, each frame casts a ray through the pointer,
 * and any listed colouring object under it gains colouring time. The progress bar shows the
 * average fill, and the tool sprite follows the pointer. Once every object reports finished, the
 * cleared marker shows and the completion sound plays once, because the whole update stops after
 * that.
 */
using UnityEngine;

public class ColouringTask : Task {

	public GameObject[] colouringObjects;
	private bool hasFinishedTask = false;
	private Vector3 previousInputPosition= new Vector3(0,0,0);
	public ProgressBar progressBar;
	public GameObject tool;
	// Use this for initialization
	void Start () {
		// Start moves the panel to its start location and hides it until the panel is opened.
		previousInputPosition= new Vector3(0,0,0);
		gameObject.transform.position= startLocation.transform.position;
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {

		if (hasFinishedTask == false) {

						updateColourObjects ();
						updateProgress ();
						// The finish check runs after colouring, so the frame that completes the
						// last object also clears the task.
						hasFinishedTask = checkIfTaskFinished ();

						if (hasFinishedTask) {
								//Cleared task
								Cleared.SetActive (true);

								SoundController.Instance.PlayClipImmediatley (SoundController.ClipName.taskComplete);
						}

						updateTool ();
				}


	}


	private void updateColourObjects() {
		
		// Only a moved pointer colours anything, so holding still over an object adds no time. The
		// stored position is refreshed whether or not anything was hit.
		if (Input.mousePosition != previousInputPosition) {
			updateRemoveTutorialHand(Time.deltaTime);
			
			Ray ray = Camera.main.camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			
			if (Physics.Raycast(ray,out hit)) {
				
		
				for(int i=0; i<colouringObjects.Length; i++){

					if(hit.transform==colouringObjects[i].transform){
					
						previousInputPosition=Input.mousePosition;
						colouringObjects[i].GetComponent<ColouringObject>().updateColouringTime(Time.deltaTime);

					}
				}
			}
			previousInputPosition=Input.mousePosition;
		}
	}

	private void updateTool(){
		Vector3 mousePoint = Camera.main.camera.ScreenToWorldPoint( Input.mousePosition );
		tool.transform.position = new Vector3 (mousePoint.x, mousePoint.y, tool.transform.position.z);
	}

	private bool checkIfTaskFinished() {
		bool hasIt = true;
		for (int i = 0; i < colouringObjects.Length; i++) {
			if (colouringObjects [i].GetComponent<ColouringObject> ().hasFinished () == false) {
				hasIt = false;
			}
		}
		return hasIt;
	}

	private void updateProgress() {
		float progress = 0;
		for (int i = 0; i < colouringObjects.Length; i++) {
			progress = progress + colouringObjects [i].GetComponent<ColouringObject> ().getTransparency ();
		}
		// Averages the fill ratios. For example, three objects at 1, 0.5 and 0 give a progress of
		// 0.5.
		progressBar.SetProgress (progress / colouringObjects.Length);

	}

	public override bool didFinish() {
				return hasFinishedTask;
		}

		/// <summary>
		/// A finished task reports completion. An unfinished one reports an incomplete close and
		/// resets its objects. The panel closes in both cases.
		/// </summary>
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
		/// Clears the finish flag and the cleared marker, then restores every colouring object to
		/// zero time and an invisible background.
		/// </summary>
		public override void resetTask() {
			
				hasFinishedTask = false;
				Cleared.SetActive (false);

				for (int i = 0; i < colouringObjects.Length; i++) {
			
						colouringObjects [i].GetComponent<ColouringObject> ().reset ();
			
				}
	

		}

	}
