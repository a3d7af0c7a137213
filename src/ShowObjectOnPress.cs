/*
 * On release it plays a click and activates objectToShow.
 */
using UnityEngine;

public class ShowObjectOnPress : AVButtonScript
{
	public GameObject objectToShow;

	public SoundController soundControl;

	public override void MouseUp()
	{
		soundControl.PlayClipImmediatley(SoundController.ClipName.click);
		objectToShow.SetActive(true);
	}
}
