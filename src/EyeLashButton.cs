/*
 * A single eyelash target. The first activation shows its sprite and notifies the handler, and
 * later activations do nothing until ResetLash hides the sprite again.
 */
using UnityEngine;

public class EyeLashButton : MonoBehaviour {

	public EyeLashHandler handler;
	public bool hasActivated;
	public GameObject lashSprite;

	// Use this for initialization
	void Start () {
		hasActivated = false;
	}
	
	void OnMouseDown () {
	}

	public void ActivateEyelash(){
		if (!hasActivated) {
			hasActivated = true;
			lashSprite.SetActive(true);
			handler.EyeLashActivated ();
		}
	}

	public void ResetLash(){
		hasActivated = false;
		lashSprite.SetActive(false);
	}


}
