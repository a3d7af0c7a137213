/*
 * A press on this object's collider resumes the game through PauseControl.UnpauseGame.
 */
using UnityEngine;

public class PauseLayerButton : MonoBehaviour
{
	public PauseControl pauseCntrl;

	private void OnMouseDown()
	{
		pauseCntrl.UnpauseGame();
	}
}
