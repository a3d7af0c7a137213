/*
 * On release it shows the high-score layer and plays a click.
 */
using UnityEngine;

public class HighScoreButton : AVButtonScript
{
	public SoundController soundControl;

	public GameObject highScoresLayer;

	private void Start()
	{
	}

	public override void MouseUp()
	{
		highScoresLayer.SetActive(true);
		soundControl.PlayClipImmediatley(SoundController.ClipName.click);
	}
}
