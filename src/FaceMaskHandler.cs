/*
 * Once every mask segment is active, a drying timer runs in Update that fills the progress bar
 * over DryingTime seconds and then reports task 6. Closing stops the timer, clears the bar and
 * resets every segment.
 */
using UnityEngine;

public class FaceMaskHandler : TaskLayer {

	public SoundController soundControl;
	public TaskHandler taskHandler;

	public FaceMaskButton[] maskButtons;
	public ProgressBar progressBar;
	public float DryingTime = 3f;
	private bool maskDrying;
	private float maskDryProgress;

	// Use this for initialization
	void Start () {
		progressBar.SetProgress (0f);
		maskDryProgress = 0f;
		maskDrying = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (maskDrying) {
			maskDryProgress += Time.deltaTime;
			// For example, with DryingTime 3 and 1.5 seconds elapsed the bar shows 0.5. maskDrying
			// is cleared on completion, so task 6 is reported only once.
			float progress = maskDryProgress / DryingTime;
			progressBar.SetProgress(progress);
			if(progress >= 1f){
				maskDrying = false;
				taskHandler.CompletedTask (6);
			}
		}
	}

	public void FaceMaskSegmentActivated(){

		soundControl.PlayClipImmediatley (SoundController.ClipName.mobileType);
		for (int i = 0; i < maskButtons.Length; i++) {
			if(!maskButtons[i].hasActivated){
				return;
			}		
		}

		maskDrying = true;

	}

	public override void TaskHasOpened (){
		gameObject.SetActive (true); 
	}
	
	public override void TaskHasClosed(){
		gameObject.SetActive (false); 
		progressBar.SetProgress (0f);
		maskDryProgress = 0f;
		maskDrying = false;

		for (int i = 0; i < maskButtons.Length; i++) {
			maskButtons[i].ResetMaskSegment();
		}
	}
}
