/*
 * Release or a direct call plays a click and deactivates this control's own object.
 */
using UnityEngine;

public class ParentControlHandler : AVButtonScript
{
	public SoundController soundControl;

	public override void MouseUp()
	{
		CloseParentControls();
	}

	public void CloseParentControls()
	{
		soundControl.PlayClipImmediatley(SoundController.ClipName.click);
		gameObject.SetActive(false);
	}
}
