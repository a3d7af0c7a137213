using UnityEngine;

public class EmailSendButton : MonoBehaviour {

	public EmailHandler handler;

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Sending counts as completing the email task.
	/// </summary>
	void OnMouseDown () {
		handler.EmailHasBeenSent ();
	}
}
