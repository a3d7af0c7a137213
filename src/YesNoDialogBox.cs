/*
 * Shows a yes/no prompt advertising another game, rotating through seven titles on successive
 * showings. When the reply is "true", it opens the store page for the chosen package ID.
 */
using UnityEngine;


public class YesNoDialogBox : MonoBehaviour {

	/// <summary>
	/// Static, so every instance shares the title set by the most recent rotation.
	/// </summary>
	public static string gameTitle = "Koala Care";
	private int queue = 0;
	private string game_ID = "";

	// Use this for initialization
	void Start () {
	}

	public void showPopUpMessage()
	{	
		Debug.Log ("yes no dialog show");
		scrollAdvert ();
		AVAndroidInterface.popUpMessage (gameTitle, "FREE for a limited time!\nTry it now?");
	}

	private void scrollAdvert()
	{
		// Wraps the counter into 0–6 before choosing a case and then advances it, so successive
		// prompts cycle through the seven cases in order.
		queue = queue % 7;
		switch (queue) {
		case 0:
			gameTitle = "Office Slacking";
			game_ID = "com.zalvirel.slacking5";
			break;
		case 1:
			gameTitle = "Dolphin Care";
			game_ID = "com.zalvirel123.dolphincare";
			break;
		case 2:
			gameTitle = "Kitty at the Dentist";
			game_ID = "com.zalvirel123.kittyatthedentist";
			break;
		case 3:
			gameTitle = "Prom Night Makeover";
			game_ID = "com.zalvirel123.promnightmakeover";
			break;
		case 4:
			gameTitle = "Kitty Care";
			game_ID = "com.zalvirel123.kittyplay";
			break;
		case 5:
			gameTitle = "Unicorn Play";
			game_ID = "com.zalvirel123.unicornplay";
			break;
		case 6:
			gameTitle = "Baby at the Dentist";
			game_ID = "com.zalvirel123.babyatthedentist";
			break;
		}
		queue++;
	}

	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any reply other than the exact string "true" does nothing. game_ID holds the value chosen by
	/// the last showPopUpMessage call.
	/// </summary>
	public void YesNoCallback( string message ) {
		if(message == "true")
		{
			Application.OpenURL ("market://details?id=" + game_ID);
		}
		else
		{
		}
	}


}
