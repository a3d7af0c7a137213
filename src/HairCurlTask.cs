/*
 * Runs a tap minigame in which tapping each hair strand shows the curler at the same index and
 * starts its position tween. After every strand is curled, the cleared marker and completion sound
 * wait one second so the last tween can play.
 */
using UnityEngine;

public class HairCurlTask : Task {

	public GameObject[] Hair;
	public GameObject[] Curlers;
	private bool[] hasCurled;

	private bool hasFinishedTask = false;

	private float clearedTimer=0;

	// Use this for initialization
	void Start () {
		// Hair and Curlers are paired by index. The done flags are sized from Hair.
		hasCurled = new bool[Hair.Length];
		gameObject.transform.position= startLocation.transform.position;
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if (hasFinishedTask==false) {
			updateCurlers ();
			hasFinishedTask = hasFinishedCurlers ();
		} else {
			// This timer only runs after the task is finished. The activeSelf check makes the
			// marker and sound fire once, on the first frame at or past one second.
			clearedTimer=clearedTimer+Time.deltaTime;
			if ((clearedTimer>=1)&&(Cleared.activeSelf==false)){
				Cleared.SetActive (true);
				SoundController.Instance.PlayClipImmediatley (SoundController.ClipName.taskComplete);
			}
		}
	}
	

	
	private void updateCurlers() {
		
		if (Input.GetButtonDown ("Fire1")) {
			Ray ray = Camera.main.camera.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit = new RaycastHit ();
			
			if (Physics.Raycast (ray,out hit)) {
				
				for (int i = 0; i < Hair.Length; i++) {
					if (hit.transform == Hair [i].transform && hasCurled[i]==false) {
						SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.hairCurler);
						updateRemoveTutorialHand(1);
						Debug.Log("hit curler");
						Curlers[i].gameObject.SetActive(true);
						Curlers[i].GetComponent<TweenPosition> ().ResetToBeginning ();
						Curlers[i].GetComponent<TweenPosition>().enabled=true;

						hasCurled[i]=true;
						// Returning stops the loop after the first match, so one tap curls at most
						// one strand.
						return;
					}
				}
			}
		}
		
	}

	private bool hasFinishedCurlers() {
		for (int i = 0; i < hasCurled.Length; i++) {
			if (hasCurled[i]==false) {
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
	/// Stops and rewinds each curler's tween, returns it to its local origin, hides it and clears
	/// its flag. The delay timer and cleared marker are reset as well.
	/// </summary>
	public override void resetTask() {
		hasFinishedTask = false;

		for (int i = 0; i < Curlers.Length; i++) {
			
			Curlers [i].GetComponent<TweenPosition> ().ResetToBeginning ();
			Curlers [i].GetComponent<TweenPosition> ().enabled = false;
			Curlers [i].transform.localPosition=new Vector3(0,0,0);
			hasCurled [i] = false;
			Curlers[i].gameObject.SetActive(false);

		}

		clearedTimer = 0;
		Cleared.SetActive (false);
	}
}
