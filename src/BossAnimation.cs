/*
 * Runs the boss's walk past the desk and the catch that ends the game. BeginWalk or RestartGame
 * plays BossWalk1. WalkAnimationOneFinished then turns the boss to watch: if the task panel is
 * showing, it closes the panel and fires the employee, and two seconds later the game layer gives
 * way to the game-over layer; otherwise ResumeRestOfWalk plays BossWalk2 after two seconds.
 * WalkAnimationTwoFinished tells GirlAnim the boss has gone, and RestartWalkAnimation brings him
 * back after a random wait. The coroutines read beenFired, so a resume that is already waiting
 * does nothing once the employee is fired.
 */
using UnityEngine;

public class BossAnimation : MonoBehaviour
{
	public SoundController soundControl;

	public PointsController pointControl;

	public TaskHandler taskHandler;

	public GirlAnimation GirlAnim;

	public Animation WalkAnimation;

	public Animation BobbleAnimation;

	public GameObject lookObject;

	public GameObject NormalFace;

	public GameObject alertObject;

	/// <summary>
	/// True from WalkAnimationOneFinished until the walk resumes; this class sets it and other code
	/// can read it.
	/// </summary>
	public bool BossIsWatching;

	public GameObject GameOver;

	public GameObject GameLayer;

	public GameObject MainBoss;

	public GameObject FiredBoss;

	/// <summary>
	/// Set by a catch and cleared by BeginWalk and RestartGame; ResumeRestOfWalk checks it after
	/// its wait.
	/// </summary>
	private bool beenFired;

	/// <summary>
	/// Bounds in seconds for the random off-screen wait in RestartWalkAnimation.
	/// </summary>
	public float BossMinOffScreenTime = 6f;

	public float BossMaxOffScreenTime = 17f;

	public void BeginWalk()
	{
		BossIsWatching = false;
		beenFired = false;
		WalkAnimation.Play("BossWalk1");
        BobbleAnimation.Play("WalkBobble");
		alertObject.SetActive(true);
		NormalFace.SetActive(true);
	}

	public void BossHasCaughtEmployee()
	{
        GoogleAnalytics.Instance.LogEvent("Game", "Failed", string.Empty, 0L);

        soundControl.PlayClipImmediatley(SoundController.ClipName.firedBoss);
		MainBoss.gameObject.SetActive(false);
		FiredBoss.gameObject.SetActive(true);
		beenFired = true;
		taskHandler.SetPanelEnabled(false);
		GirlAnim.ShowGirlFired();
		// The delay lets the fired pose and sound play before the game-over screen replaces the
		// game layer.
		StartCoroutine(ShowDelayedGameOver());
	}

	private System.Collections.IEnumerator ShowDelayedGameOver()
	{
		yield return new WaitForSeconds(2f);
		// False means a failed game, so PointsController adds no time bonus.
		pointControl.CompleteGame(false);
		GameLayer.SetActive(false);
		GameOver.SetActive(true);
		soundControl.PlayMenuMusic();
		taskHandler.ResetTasks();
	}

	/// <summary>
	/// Unlike BeginWalk, this also restores the unfired boss, hides the look pose, tells GirlAnim
	/// to start slacking and clears the tasks.
	/// </summary>
	public void RestartGame()
	{
        GoogleAnalytics.Instance.LogEvent("Game", "Restart", string.Empty, 0L);
        GirlAnim.SetBossIsOnScreen(false);
		MainBoss.gameObject.SetActive(true);
		FiredBoss.gameObject.SetActive(false);
		BossIsWatching = false;
		beenFired = false;
		lookObject.SetActive(false);
		NormalFace.SetActive(true);
		WalkAnimation.Play("BossWalk1");
		BobbleAnimation.Play("WalkBobble");
		taskHandler.ResetTasks();
	}

	public void WalkAnimationOneFinished()
	{
		BobbleAnimation.Stop("WalkBobble");
		lookObject.SetActive(true);
		NormalFace.SetActive(false);
		BossIsWatching = true;
		// The catch test: an open task panel while the boss turns to look means the employee is
		// caught.
		if (taskHandler.GetTaskPanelShowing())
		{
			taskHandler.CloseTaskPanel();
			BossHasCaughtEmployee();
		}
		else
		{
			StartCoroutine(ResumeRestOfWalk());
		}
	}

	public void WalkAnimationTwoFinished()
	{
		GirlAnim.SetBossIsOnScreen(false);
		StartCoroutine(RestartWalkAnimation());
		alertObject.SetActive(false);
	}

	private System.Collections.IEnumerator ResumeRestOfWalk()
	{
		yield return new WaitForSeconds(2f);
		if (!beenFired)
		{
			BossIsWatching = false;
			lookObject.SetActive(false);
			NormalFace.SetActive(true);
			alertObject.SetActive(false);
			if (WalkAnimation.isPlaying)
			{
				WalkAnimation.Stop();
			}
			// Rewinds both clips so BossWalk2 and the bobble start from their first frame, even if
			// they have played before.
			WalkAnimation["BossWalk2"].time = 0f;
			BobbleAnimation["WalkBobble"].time = 0f;
			WalkAnimation.Play("BossWalk2");
			if (!BobbleAnimation.IsPlaying("WalkBobble"))
			{
				BobbleAnimation.Play("WalkBobble");
			}
		}
	}

	private System.Collections.IEnumerator RestartWalkAnimation()
	{
		// With float arguments both ends can be returned; with the defaults the boss stays away
		// between 6 and 17 seconds.
		float randomTime = Random.Range(BossMinOffScreenTime, BossMaxOffScreenTime);
		Debug.Log("Restarting walk animation in seconds: " + randomTime);
		yield return new WaitForSeconds(randomTime);
		NormalFace.SetActive(true);
		GirlAnim.SetBossIsOnScreen(true);
		if (WalkAnimation.isPlaying)
		{
			WalkAnimation.Stop();
		}
		alertObject.SetActive(true);
		WalkAnimation.Play("BossWalk1");
	}

	/// <summary>
	/// A speed of 0 freezes the clips on their current frame instead of stopping them, so setting 1
	/// carries on from the same point.
	/// </summary>
	public void paused(bool paused)
	{
		float speed = 0f;
		if (!paused)
		{
			speed = 1f;
		}
		WalkAnimation["BossWalk1"].speed = speed;
		WalkAnimation["BossWalk2"].speed = speed;
		BobbleAnimation["WalkBobble"].speed = speed;
	}
}
