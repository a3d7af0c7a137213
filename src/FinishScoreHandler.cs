using UnityEngine;

/// <summary>
/// Shows the final score, records it in the high-score table and keeps the end-screen adverts
/// visible.
/// </summary>
public class FinishScoreHandler : MonoBehaviour
{
	public InterstitialHandler interstitalHandler;

	public tk2dTextMesh scoreText;

	public PointsController pointsControl;

	public HighScoreHandler highScores;

	public GameObject endAdverts;

    private double lastTime = 0;

	private void Awake()
	{
		// Moves the screen into place, then hides it until the game ends; hidden in Awake, the
		// loaded screen gets no OnEnable, so nothing is recorded before a game has finished.
		transform.position = new Vector3(0f, 0f, 1.696f);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Runs each time the end screen opens, so each finished game adds one table entry.
	/// </summary>
	private void OnEnable()
	{
		int score = pointsControl.GetFinalScore();
		scoreText.text = score.ToString();
		highScores.AddScore(score, "USER");
		interstitalHandler.ShowInterstitial();
        GoogleAnalytics.Instance.LogEvent("EndScreen", "FinishedScore", null, score);
	}

	private void OnDisable()
	{
		if (endAdverts != null)
		{
			endAdverts.SetActive(false);
		}
	}

	private void Update()
	{
        // Re-shows the end adverts every frame they are off, e.g. after the high-score layer hid
        // them.
        if (!endAdverts.active)
        {
            endAdverts.SetActive(true);
        }
	}
}
