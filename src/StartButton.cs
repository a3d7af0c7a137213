/*
 * Starts a new game when released. It plays a click and switches to game music, swaps the
 * instructions layer for the game layer, resets the timer and points, starts the boss walking and
 * resets the girl, then logs a page view.
 */
using UnityEngine;

public class StartButton : AVButtonScript {

	public SoundController soundControl;
	public GameObject GameLayer;
	public GameObject InstructionsLayer;

	public TimeControl TimeCntrl; 
	public PointsController pointControl;
    public InterstitialHandler interstitalHandler;

	public BossAnimation BossAnim;
	public GirlAnimation GirlAnim;

	// Use this for initialization
	void Start () {
	
	}

    public override void MouseUp() {
        
		soundControl.PlayClipImmediatley (SoundController.ClipName.click);

		//startNewGame
		soundControl.PlayGameMusic();
		InstructionsLayer.SetActive (false);
		GameLayer.SetActive (true);
		TimeCntrl.NewGame ();
		pointControl.NewGame ();

		//start boss walking

		BossAnim.BeginWalk ();

		GirlAnim.ResetGirl ();

		GoogleAnalytics.Instance.LogPageView("PlayScreen");
    }
}
