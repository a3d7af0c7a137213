/*
 * Runs a tap-to-drink task in which presses must alternate left and right, starting with left.
 * Each accepted press adds increment to progress, which drives both the progress bar and the
 * clipped height of the drink sprite. Reaching 1 plays a cleared sound once per opening and
 * reports task 7. Closing the task resets progress and the expected side.
 */
using UnityEngine;

public class DrinkHandler : TaskLayer {
	public SoundController soundControl;
	public TaskHandler taskHandler;
	public GameObject tutorialHand;
	public tk2dClippedSprite clippedSprite;

	public float increment = 0.05f;
	private Rect clipRect;
	private float progress;
	private bool leftButtonNext;
	private bool soundPlayedOnOpen = false;
	public ProgressBar progBar;
	private bool completed = false;

	// Use this for initialization
	void Start () {
		// Keeps a copy of the sprite's clip rectangle, so SetDrinkProgress changes only its height
		// and writes it back.
		clipRect = clippedSprite.ClipRect;
		progress = 0f;
		progBar.SetProgress (progress);
		SetDrinkProgress (progress);
		leftButtonNext = true;
	}

	void OnEnable(){
		tutorialHand.SetActive (true);
	}

	public void SetDrinkProgress(float prog){
		if (prog < 0f)
			prog = 0f;
		if (prog > 1f)
			prog = 1f;
		clipRect.height = prog;
		clippedSprite.ClipRect = clipRect;
	}

	public void DrinkButtonPressed(bool isLeft){
		tutorialHand.SetActive (false);
		// A press on the wrong side is ignored but still hides the tutorial hand. With the default
		// increment of 0.05, roughly 20 alternating presses fill the drink.
		if (leftButtonNext != isLeft)
			return;
		if (completed)
			return;

		soundControl.PlayClipImmediatley (SoundController.ClipName.taskClick);
		progress += increment;
		leftButtonNext = !isLeft;
		progBar.SetProgress (progress);
		SetDrinkProgress (progress);
		if (progress >= 1f){
			if(!soundPlayedOnOpen){
				soundControl.PlayClipImmediatley (SoundController.ClipName.sleepCleared);
				soundPlayedOnOpen = true;
			}
			taskHandler.CompletedTask(7);
			completed = true;
		}
	}

	public override void TaskHasOpened (){
		soundPlayedOnOpen = false;
		gameObject.SetActive (true); 
		completed = false;
		GoogleAnalytics.Instance.LogPageView("PlayTaskDrinks");
	}
	
	public override void TaskHasClosed(){
		progress = 0f;
		progBar.SetProgress (progress);
		SetDrinkProgress (progress);
		leftButtonNext = true;
		gameObject.SetActive (false);
	}
}
