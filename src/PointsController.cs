/*
 * Tracks the running score shown in pointText, plus a final score that is fixed at the end of the
 * game.
 */
using UnityEngine;

public class PointsController : MonoBehaviour
{
	public tk2dTextMesh pointText;

	public TimeControl timeControl;

	private int score;

	private int finalScore;

	public void NewGame()
	{
		score = 0;
		pointText.text = score.ToString();
	}

	/// <summary>
	/// The bonus is 100 per unit of time remaining and applies only on completion; for example, a
	/// score of 3000 with 5 remaining gives 3500, while a failed game keeps 3000.
	/// </summary>
	public void CompleteGame(bool completed)
	{
		int timeBonus = timeControl.GetTimeRemaining() * 100;
		finalScore = score;
		if (completed)
		{
			finalScore += timeBonus;
		}
		Debug.Log("Final Score: " + finalScore);
	}

	public int GetScore()
	{
		return score;
	}

	public int GetFinalScore()
	{
		return finalScore;
	}

	public void AddScore(int num)
	{
		score += num;
		pointText.text = score.ToString();
	}
}
