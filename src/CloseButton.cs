/*
 * On release it plays a click, calls close on moreGamesScript and deactivates closeObject.
 */
using UnityEngine;

public class CloseButton : AVButtonScript
{
	public SoundController soundControl;

	public GameObject closeObject;

	public moreGamesScript moreGamesScript;

	private void Start()
	{
	}

	public override void MouseUp()
	{
		soundControl.PlayClipImmediatley(SoundController.ClipName.click);
		moreGamesScript.close();
		closeObject.SetActive(false);
	}
}
