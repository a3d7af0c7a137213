using UnityEngine;

public class EmailTypingButton : MonoBehaviour {

	public EmailHandler handler;
	private int lastTouchCount;

	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		// Every touch that begins this frame types one letter, so a multi-finger tap types
		// several.
		if (gameObject.activeSelf) {
			for (int i = 0; i < Input.touchCount; i++) {
				if (Input.GetTouch (i).phase == TouchPhase.Began) {
					handler.LetterTyped();
				}
			}
		}
	}


}
