/*
 * Reveals a fixed reply one character per typing event by copying the next character of fullText
 * onto emptyText and setting the bar to the fraction copied. Once every character is shown, the
 * send button appears, and sending reports task 1. Closing resets the text, index, bar and buttons
 * so the task can be replayed.
 */
using UnityEngine;

public class EmailHandler : TaskLayer {

	public SoundController soundControl;
	public TaskHandler taskHandler;

	public GameObject EmailReply;
	public tk2dButtonScript EmailButton;
	public GameObject SendButton;
	public ProgressBar progressBar;

	public tk2dTextMesh fullText;
	public tk2dTextMesh emptyText;
	private int nextLetterIndex;

	// Use this for initialization
	void Start () {
		emptyText.text = string.Empty;
		nextLetterIndex = 0;
		progressBar.SetProgress (0f);

	}

	public void ShowEmailScreen (){
		EmailReply.SetActive (true);
		EmailButton.SetEnabled (false);
	}

	public void LetterTyped(){

		if (nextLetterIndex >= fullText.text.Length)
			return;

		soundControl.PlayClipImmediatley (SoundController.ClipName.emailType);

		char newChar = fullText.text [nextLetterIndex++];
		emptyText.text = emptyText.text + newChar;
		// A space is copied together with the character after it, so a tap never shows only a
		// blank. For example, with "hi there" at index 2 the tap adds " t" and moves the index to
		// 4.
		if (newChar == ' ') {
			newChar = fullText.text [nextLetterIndex++];
			emptyText.text = emptyText.text + newChar;		
		}
		float progress = (float)nextLetterIndex / fullText.text.Length;
		progressBar.SetProgress (progress);
		if (progress >= 1f) {
			SendButton.SetActive(true);
		}

	}

	public void EmailHasBeenSent (){
		taskHandler.CompletedTask (1); // Completed Task 1
		SendButton.SetActive (false);
	}

	public override void TaskHasOpened (){
		gameObject.SetActive (true); 
	}
	
	public override void TaskHasClosed(){
		emptyText.text = string.Empty;
		nextLetterIndex = 0;
		progressBar.SetProgress (0f);
		gameObject.SetActive (false);
		SendButton.SetActive (false);
		EmailReply.SetActive (false);
		EmailButton.SetEnabled (true);
	}


}
