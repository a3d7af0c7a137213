/*
 * Sets up the title screen. Start hides the game layer, loads the high scores and centres this
 * object. Each enable shows either the rating popup or the dialog box, then logs a main-menu page
 * view.
 */
using UnityEngine;

public class GameStarter : MonoBehaviour
{
	public GameObject gameLayer;
    public HighScoreHandler highScores;
	public popupScript popup;
	private int popupVal;
	public YesNoDialogBox dialogBox;

	private void Start()
	{
		gameLayer.SetActive(false);

        highScores.LoadScores();
        transform.localPosition = new Vector3(0f,0f,transform.localPosition.z);
	}

	private void OnEnable()
	{
		bool doNotShowDialog = false;
		// popupVal lives in memory only, so it counts enables per run; the stored flag stops the
		// rating popup from appearing again in later runs.
		int shownRating = PlayerPrefs.GetInt("slacking7/ShownRating",0);
		Debug.Log("show rating "+shownRating+","+popupVal);
		if (shownRating == 0)
		{
			// This branch is reached on the third enable of a run (popupVal goes 0, then 1, then
			// 2), and the popup replaces the dialog that time.
			if (popupVal >= 2)
			{
				PlayerPrefs.SetInt("slacking7/ShownRating", 1);
				popup.initPopup();
				doNotShowDialog = true;
			}
			else
			{
				popupVal++;
			}
		}
		if (!doNotShowDialog)
		{
			dialogBox.gameObject.SetActive(true);
			dialogBox.showPopUpMessage();
		}
        GoogleAnalytics.Instance.LogPageView("MainMenu");
	}
}
