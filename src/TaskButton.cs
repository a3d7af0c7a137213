/*
 * A button that opens the task panel for its task type and swaps its sprite and icon to show
 * whether that task is complete.
 */
using UnityEngine;

public class TaskButton : AVButtonScript {

	public SoundController soundControl;
	public TaskHandler taskPanel;

	/// <summary>
	/// A one-based task number, since TaskHandler subtracts one to index its panels. The default of
	/// -1 must be set to a real value in the scene.
	/// </summary>
	public int taskType = -1;

	private tk2dSprite buttonSprite;
	private GameObject icon;

	// Use this for initialization
	void Start () {
		buttonSprite = gameObject.GetComponent<tk2dSprite> ();
		// Expects a child object named icon. It is hidden while the task shows as complete.
		icon = gameObject.transform.FindChild ("icon").gameObject;

	}

    public override void MouseUp() {

		soundControl.PlayClipImmediatley (SoundController.ClipName.click);

		taskPanel.ShowTaskWithType (taskType);
    }

	public void SetTaskComplete(bool complete) {

		if (complete) {
			buttonSprite.SetSprite ("gameCompleteTask");
			icon.SetActive(false);
		} else {
			buttonSprite.SetSprite ("gameTaskButton");
			icon.SetActive(true);
		}
	
	}
}
