/*
 * Times how long the pointer has spent over one sprite and fades that sprite's background in with
 * the chosen colour. Once one second in total has built up, the object locks as coloured and plays
 * a click. Calling reset clears the time and hides the background again.
 */
using UnityEngine;

public class ColouringObject : MonoBehaviour {

	private const float TIME_NEEDED_TO_COLOUR = 1;

	public tk2dSprite colourBackGround;
	public tk2dSprite colouringStencil;

	public Color colour;

	private bool colouredIn =false;

	private float colouringTime = 0;
	// Use this for initialization
	void Start () {
	
		reset();
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Called each frame by the owning task while the pointer moves over this object. The limit is
	/// checked before time is added, so the finish and the sound arrive on the call after the total
	/// first reaches one second.
	/// </summary>
	public void updateColouringTime(float deltaTime){
		if (!colouredIn) {
			if (colouringTime >= TIME_NEEDED_TO_COLOUR) {
				colouredIn=true;
				// Clamping keeps the fill ratio at exactly 1 once the object is done.
				colouringTime=TIME_NEEDED_TO_COLOUR;
			
				SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskClick);
			}else{
				colouringTime=colouringTime+deltaTime;

			
				float transparency = getTransparency();
				Debug.Log ("transparency "+transparency);
				colourBackGround.color = new Color(colour.r,colour.g,colour.b,transparency);
			}
		}
	
	}

	public void reset(){
		colouringTime = 0;
		colouredIn = false;
		colouringStencil.color=colour;
		colourBackGround.color = new Color(colour.r,colour.g,colour.b,0);
	}

	/// <summary>
	/// The fill ratio: time spent divided by the one-second target. For example, 0.25 s gives 0.25,
	/// which is used both as the alpha and as this object's share of the progress bar.
	/// </summary>
	public float getTransparency(){
		return colouringTime/TIME_NEEDED_TO_COLOUR;
	}

	public bool hasFinished(){
		return colouredIn;
	}

}
