/*
 * Leaves the title screen for the instructions. It hides the more-games, parent and title layers
 * and the rating popup, plays a click, shows the instructions layer, tries an interstitial and
 * logs the page view.
 */
using UnityEngine;

public class InstructionsButton : AVButtonScript
{
	public SoundController soundControl;

	public InterstitialHandler interstitalHandler;

	public GameObject InstructionsLayer;

	public GameObject TitleLayer;

	public GameObject moreGames;

	public GameObject parentScreen;

	public popupScript rateMe;

	public override void MouseUp()
	{
		moreGames.SetActive(false);
		parentScreen.SetActive(false);
		rateMe.closeRate();
		soundControl.PlayClipImmediatley(SoundController.ClipName.click);
		TitleLayer.SetActive(false);
		InstructionsLayer.SetActive(true);
		interstitalHandler.ShowInterstitial();
        GoogleAnalytics.Instance.LogPageView("Instructions");
	}
}
