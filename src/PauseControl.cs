/*
 * Pauses and resumes the game. Each call shows or hides the pause layer and passes the same state
 * to TimeControl and to the boss's animation speeds.
 */
using UnityEngine;

public class PauseControl : AVButtonScript
{
	public TimeControl timeCntrl;

	public GameObject pauseLayer;

	public BossAnimation boss;

	private void Start()
	{
	}

	public override void MouseUp()
	{
		pauseLayer.SetActive(true);
		timeCntrl.SetPaused(true);
		boss.paused(true);
	}

	public void UnpauseGame()
	{
		pauseLayer.SetActive(false);
		timeCntrl.SetPaused(false);
		boss.paused(false);
	}
}
