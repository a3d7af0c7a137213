/*
 * On release it plays a click, calls initDisplay and then open on the more-games script, and logs
 * a page view.
 */
using UnityEngine;

public class MoreGamesButton : AVButtonScript
{
	public SoundController soundControl;

	public moreGamesScript moreGames;

	private static bool CompileForAmazon = false;

	public string PackageName = "com.torriro.angrygranrun";

	private void Start()
	{
	}

	public override void MouseUp()
	{
        soundControl.PlayClipImmediatley(SoundController.ClipName.click);
        moreGames.initDisplay();
        moreGames.open();
        GoogleAnalytics.Instance.LogPageView("MoreGamesMenu");
	}
}
