/*
 * A face-mask segment that starts hidden. Clicking it shows the mesh, disables the collider so no
 * further clicks reach it, and notifies the handler. ResetMaskSegment restores the hidden,
 * clickable state.
 */
using UnityEngine;

public class FaceMaskButton : MonoBehaviour {

	public FaceMaskHandler handler;
	public bool hasActivated;

	// Use this for initialization
	void Start () {
		hasActivated = false;
		buttonCollider = (BoxCollider)gameObject.collider;
		objectRenderer = gameObject.GetComponent<MeshRenderer> ();
		objectRenderer.enabled = false;
	}

	private MeshRenderer objectRenderer;
	private BoxCollider buttonCollider;

	void OnMouseDown () {
		if (!hasActivated) {
			hasActivated = true;
			objectRenderer.enabled = true;	
			buttonCollider.enabled = false;
			handler.FaceMaskSegmentActivated ();
		}
	}

	public void ResetMaskSegment(){
		hasActivated = false;
		buttonCollider.enabled = true;	
		objectRenderer.enabled = false;
	}
}
