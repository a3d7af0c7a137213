/*
 * When released, plays a click and closes the currently open task panel.
 */
using UnityEngine;

public class TaskCloseButton : AVButtonScript {
	public SoundController soundControl;
	public TaskHandler taskPanel;
	// Use this for initialization
	void Start () {
	
	}
	
    public override void MouseUp() {

		soundControl.PlayClipImmediatley (SoundController.ClipName.click);

		taskPanel.CloseTaskPanel ();
        
    }
}
