/*
 * Toggles mute on each release, starting from unmuted. It passes the new state to SoundController
 * and swaps the sprite, which Update fetches every frame.
 */
using UnityEngine;

public class MuteButton : AVButtonScript
{
	public SoundController soundControl;

	private tk2dSprite sprite;

	private bool soundIsMuted;

	private void Update()
	{
		sprite = GetComponent<tk2dSprite>();
	}

	public override void MouseUp()
	{
		soundIsMuted = !soundIsMuted;
		soundControl.SetSoundMuted(soundIsMuted);
		if (soundIsMuted)
		{
			sprite.SetSprite("muted");
		}
		else
		{
			sprite.SetSprite("muteBtn");
		}
	}
}
