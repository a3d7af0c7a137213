/*
 * Opens the email reply screen when the button is released.
 */
using UnityEngine;

public class EmailLetterButton : AVButtonScript {

	public EmailHandler emailer;

	// Use this for initialization
	void Start () {
	
	}

	public override void MouseUp (){
		emailer.ShowEmailScreen ();
	}
}
