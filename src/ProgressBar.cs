/*
 * Fills a clipped sprite from the left in proportion to the progress value. A progress of 1 shows
 * the full sprite.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour {
	public tk2dClippedSprite FullSprite;

	private Rect clipRect;

	private float progress;

	private void Start()
	{
		progress = 0f;
		// x, y, width and height are fractions of the sprite; only width changes, so that fraction
		// of the sprite shows.
		clipRect = new Rect(0f, 0f, 0f, 1f);
	}

	public void SetProgress(float prog)
	{
		progress = prog;
		UpdateProgressBar();
	}

	public void AddProgress(float prog)
	{
		progress += prog;
		UpdateProgressBar();
	}

	public float GetProgress()
	{
		return progress;
	}

	private void UpdateProgressBar()
	{
		// Values above 1 are capped at 1; there is no lower clamp.
		if (progress > 1f)
		{
			progress = 1f;
		}
		clipRect.width = progress;
		FullSprite.ClipRect = clipRect;
	}
}
