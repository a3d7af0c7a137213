/*
 * A tappable part whose visibility flips on activation. If visibleWhenActivated is true, the part
 * stays hidden until tapped; if it is false, the part shows until tapped. Activation disables the
 * collider and notifies the handler once, until ResetButton is called.
 */
using UnityEngine;

public class GenericTaskButton : MonoBehaviour {

	public GenericTaskHandler handler;
	public bool hasActivated;
	public MeshRenderer objectRenderer;
	public bool visibleWhenActivated = true;

	private BoxCollider buttonCollider;

	// Use this for initialization
	void Start () {
		buttonCollider = gameObject.GetComponent <BoxCollider>();
		ResetButton ();
	}
 

	public void ActivateButton(){
		if (!hasActivated) {
			hasActivated = true;
			objectRenderer.enabled = visibleWhenActivated;	
			buttonCollider.enabled = false;
			handler.ButtonHasActivated ();
		}
	}

	void OnMouseDown () {
		ActivateButton ();
	}

	public void ResetButton(){
		hasActivated = false;
		buttonCollider.enabled = true;	
		objectRenderer.enabled = !visibleWhenActivated;
	}
}
