/*
 * Tapping a hair strand starts the curler's position tween and notifies the handler. Each frame,
 * the strand's clip rect y follows how far the curler has moved from the tween start, so the hair
 * shrinks behind the curler.
 */
using UnityEngine;

public class HairCurlerButton : MonoBehaviour {
	public HairCurlerHandler handler;
	public GameObject Curler;
	public bool hasActivated;

	private tk2dClippedSprite clipSprite;
	private TweenPosition curlerTween;
	private float hairHeight;

	// Use this for initialization
	void Start () {
		clipSprite = gameObject.GetComponent <tk2dClippedSprite> ();
		curlerTween = Curler.GetComponent<TweenPosition> ();
		BoxCollider boxCollider = (BoxCollider)gameObject.collider;
		hairHeight = boxCollider.size.y;
		// Raises the tween target by the collider height, so the curler travels the full length of
		// the strand.
		curlerTween.to = new Vector3 (curlerTween.to.x, curlerTween.to.y + boxCollider.size.y, curlerTween.to.z);

		hasActivated = false;
		Curler.transform.localPosition = new Vector3(Curler.transform.localPosition.x, curlerTween.from.y, Curler.transform.localPosition.z);

	}

	void Update () {
		float curlerHeightChange = Curler.transform.localPosition.y - curlerTween.from.y;

		if (clipSprite.ClipRect.y != curlerHeightChange) { //change height the hair part hasn't been clipped
			Rect hairRect = clipSprite.ClipRect;
			// Converts the curler's offset into a fraction of the strand height. For example, an
			// offset of 20 over a height of 80 gives 0.25.
			hairRect.y = curlerHeightChange / hairHeight;
			clipSprite.ClipRect = hairRect;
		} 
	}
 
	void OnMouseDown () {
		if (!hasActivated) {
			hasActivated = true;
			curlerTween.enabled = true;
			Curler.SetActive(true);
			handler.CurlerActivated ();
		}
	}
	
	public void ResetCurler(){
		hasActivated = false;
		Curler.SetActive(false);
		curlerTween.enabled = false;
		curlerTween.ResetToBeginning ();
	}
}
