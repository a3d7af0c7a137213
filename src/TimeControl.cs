using UnityEngine;

/// <summary>
/// The round's countdown. It runs from roundLength after NewGame, stands still while paused and
/// stops at zero.
/// </summary>
public class TimeControl : MonoBehaviour
{
	public tk2dTextMesh timeText;

	public float roundLength = 120f;

	private float timeRemaining;

	private bool paused;

	public void NewGame()
	{
		timeRemaining = roundLength;
		paused = false;
		timeText.text = GetTimeRemaining().ToString();
	}

	public void SetPaused(bool pause)
	{
		paused = pause;
	}

	/// <summary>
	/// Whole seconds left, e.g. 12.7 s left gives 12.
	/// </summary>
	public int GetTimeRemaining()
	{
		return (int)timeRemaining;
	}

	private void Update()
	{
		if (paused || timeRemaining <= 0f)
		{
			return;
		}
		timeRemaining -= Time.deltaTime;
		if (timeRemaining < 0f)
		{
			timeRemaining = 0f;
		}
		timeText.text = GetTimeRemaining().ToString();
	}
}
