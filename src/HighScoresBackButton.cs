/*
 * On release it hides the high-score layer.
 */
using UnityEngine;

public class HighScoresBackButton : AVButtonScript
{
	public GameObject HighScoresLayer;

	public override void MouseUp()
	{
		HighScoresLayer.SetActive(false);
	}
}
