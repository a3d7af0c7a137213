/*
 * Keeps a ten-entry local high-score table in PlayerPrefs under LocalHighScoresN and
 * LocalHighScoreNamesN, with index 0 as the best, and mirrors it into two text arrays. LoadScores
 * seeds CPU defaults when entry 0 reads zero. AddScore inserts a score and shifts lower entries
 * down. Enabling the table refreshes the texts and hides the end adverts; disabling it shows them
 * again if a game-over or complete layer is active.
 */
using UnityEngine;

public class HighScoreHandler : MonoBehaviour
{
	private const int numberOfScoresStored = 10;

	/// <summary>
	/// Both text arrays are indexed 0 to 9 and need at least ten elements each.
	/// </summary>
	public tk2dTextMesh[] highScoreNames;

	public tk2dTextMesh[] highScoreScores;

	public GameObject endAdverts;

	public GameObject gameOverLayer;

	public GameObject completeLayer;

	private int[] gameHighScores = new int[numberOfScoresStored];

	private string[] gameHighScoreNames = new string[numberOfScoresStored];

	public void LoadScores()
	{
		// A missing key also reads as 0, so a first run and a stored top score of 0 both get the
		// defaults.
		if (PlayerPrefs.GetInt("LocalHighScores0") == 0)
		{
			AssignStartingHighScores();
		}
		else
		{
			for (int i = 0; i < numberOfScoresStored; i++)
			{
				gameHighScores[i] = PlayerPrefs.GetInt("LocalHighScores" + i);
				gameHighScoreNames[i] = PlayerPrefs.GetString("LocalHighScoreNames" + i);
				// Entries with no stored name show as CPU.
				if (gameHighScoreNames[i] == string.Empty)
				{
					gameHighScoreNames[i] = "CPU";
				}
				highScoreScores[i].text = gameHighScores[i].ToString();
				highScoreNames[i].text = gameHighScoreNames[i];
			}
		}
	}

	private void AssignStartingHighScores()
	{
		gameHighScores[0] = 17500;
		gameHighScores[1] = 16000;
		gameHighScores[2] = 15000;
		gameHighScores[3] = 13500;
		gameHighScores[4] = 12000;
		gameHighScores[5] = 11500;
		gameHighScores[6] = 10000;
		gameHighScores[7] = 9000;
		gameHighScores[8] = 8000;
		gameHighScores[9] = 2500;
		for (int i = 0; i < numberOfScoresStored; i++)
		{
			gameHighScoreNames[i] = "CPU";
			highScoreScores[i].text = gameHighScores[i].ToString();
			highScoreNames[i].text = gameHighScoreNames[i];
			PlayerPrefs.SetInt("LocalHighScores" + i, gameHighScores[i]);
			PlayerPrefs.SetString("LocalHighScoreNames" + i, gameHighScoreNames[i]);
		}
	}

	private void OnEnable()
	{
		for (int i = 0; i < numberOfScoresStored; i++)
		{
			highScoreScores[i].text = gameHighScores[i].ToString();
			highScoreNames[i].text = gameHighScoreNames[i];
		}
		endAdverts.SetActive(false);
	}

	private void OnDisable()
	{
		if (gameOverLayer.activeInHierarchy || completeLayer.activeInHierarchy)
		{
			endAdverts.SetActive(true);
		}
	}

	public bool HasAchievedHighScore(int score)
	{
		// A score equal to the last entry qualifies only when that entry belongs to CPU, so CPU
		// entries lose ties.
		if (score > gameHighScores[9] || (score == gameHighScores[9] && gameHighScoreNames[9] == "CPU"))
		{
			return true;
		}
		return false;
	}

	public void AddScore(int score, string name)
	{
		// For example, 8500 passes the entries from 17500 down to 9000 and is placed at index 8:
		// the loop below moves 8000 into index 9, dropping 2500, then stores 8500 at index 8.
		for (int i = 0; i < numberOfScoresStored; i++)
		{
			if (score > gameHighScores[i] || (score == gameHighScores[i] && gameHighScoreNames[i] == "CPU"))
			{
				// Copies from the bottom up so each entry is moved before it is overwritten; the
				// old last entry is lost.
				for (int j = 9; j > i; j--)
				{
					Debug.Log("Moving position " + j + " to " + (j + 1) + ". Value is " + gameHighScores[j - 1] + ". old was " + gameHighScores[j]);
					gameHighScores[j] = gameHighScores[j - 1];
					gameHighScoreNames[j] = gameHighScoreNames[j - 1];
					PlayerPrefs.SetInt("LocalHighScores" + j, gameHighScores[j]);
					PlayerPrefs.SetString("LocalHighScoreNames" + j, gameHighScoreNames[j]);
				}
				Debug.Log("Saving value for position " + (i + 1) + " :" + score);
				gameHighScores[i] = score;
				gameHighScoreNames[i] = name;
				PlayerPrefs.SetInt("LocalHighScores" + i, gameHighScores[i]);
				PlayerPrefs.SetString("LocalHighScoreNames" + i, gameHighScoreNames[i]);
				PlayerPrefs.Save();
				break;
			}
		}
	}

	/// <summary>
	/// The index is not used; this logs the whole table, ranked from 1.
	/// </summary>
	public void GetScore(int index)
	{
		for (int i = 0; i < numberOfScoresStored; i++)
		{
			Debug.Log(i + 1 + ": " + gameHighScores[i]);
		}
	}
}
