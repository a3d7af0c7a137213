/*
 * Plays the game's sound effects and background music. It keeps a static instance and survives
 * scene loads. Effects are looked up by name from a dictionary filled in Start, so playing one
 * before Start has run fails. The music source loops, and it switches between menu and game
 * tracks. Muting stops both sources, and unmuting restarts whichever track was last chosen.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundController : MonoBehaviour {
	
	public enum ClipName {
		click,
		emailType,
		eyeLashSpring,
		firedBoss,
		hairCurler,
		mobileType,
		sleepCleared,
		taskClick,
		taskComplete
	}

	/// <summary>
	/// Assigned in Awake so other scripts can reach the controller from their own Start methods.
	/// Each new instance overwrites it.
	/// </summary>
	public static SoundController Instance;

	public AudioSource bgmClip;
	public float BgmVolume = 0.25f;

	public AudioClip click;
	public AudioClip emailType;
	public AudioClip eyeLashSpring;
	public AudioClip firedBoss;
	public AudioClip hairCurler;
	public AudioClip mobileType;
	public AudioClip sleepCleared;
	public AudioClip taskClick;
	public AudioClip taskComplete;
	public AudioClip menuMusic;
	public AudioClip gameMusic;

	private bool soundIsMuted=false;
	/// <summary>
	/// Maps each ClipName to its assigned clip. Every enum member is added once, so any name can be
	/// looked up.
	/// </summary>
	private Dictionary<ClipName, AudioClip> sounds;
	private ClipName currentlyPlaying;

	private bool currentBgmIsMenu = true;

	public void Start() {

		sounds=new Dictionary<ClipName, AudioClip>();
		sounds.Add (ClipName.click, click);
		sounds.Add (ClipName.emailType, emailType);
		sounds.Add (ClipName.eyeLashSpring, eyeLashSpring);
		sounds.Add (ClipName.firedBoss, firedBoss);
		sounds.Add (ClipName.hairCurler, hairCurler);
		sounds.Add (ClipName.mobileType, mobileType);
		sounds.Add (ClipName.sleepCleared, sleepCleared);
		sounds.Add (ClipName.taskClick, taskClick);
		sounds.Add (ClipName.taskComplete, taskComplete);

		bgmClip.loop = true;
		bgmClip.audio.volume = BgmVolume;

		PlayMenuMusic ();
		DontDestroyOnLoad (gameObject);
	}

	void Awake() {
		Instance = this;
	}

	public void PlayClip(ClipName clipName) {
        if (soundIsMuted)
        {
            return;
        }
		// Switching to a different clip restarts the source right away. Repeating the same clip
		// restarts it only once the current playback has ended.
		if (currentlyPlaying != clipName) {

			currentlyPlaying=clipName;
			GetComponent<AudioSource>().clip=sounds[clipName];
			GetComponent<AudioSource>().Play ();
		} else {
		
			
			if (!audio.isPlaying) {
				GetComponent<AudioSource>().clip=sounds[clipName];
				GetComponent<AudioSource>().Play ();
			
			}
			//stacking clips leads to the buggyness
		}
	}

	/// <summary>
	/// PlayOneShot layers the clip over anything already playing on this source, so rapid calls can
	/// overlap. It does not change currentlyPlaying.
	/// </summary>
	public void PlayClipImmediatley(ClipName clipName) {
        if (soundIsMuted)
        {
            return;
        }
		Debug.Log ("the clip Name"+clipName);
		GetComponent<AudioSource>().PlayOneShot (sounds [clipName],1f);

	}

	/// <summary>
	/// The name is ignored; this stops the whole effects source, just like the overload with no
	/// argument.
	/// </summary>
	public void StopClip(ClipName clipName) {
		GetComponent<AudioSource>().Stop ();
	}

	public void StopClip() {
		GetComponent<AudioSource>().Stop ();
	}

    public void PlayMenuMusic() {
		// The choice is recorded before the mute check, so unmuting later restarts the right track
		// even if this call played nothing.
		currentBgmIsMenu = true;
        if (soundIsMuted)
        {
            return;
        }

		if (bgmClip.isPlaying) {
			bgmClip.Stop ();
		}
		bgmClip.clip=menuMusic;
        bgmClip.audio.Play();

    }

    public void PlayGameMusic()
    {
		currentBgmIsMenu = false;
        if (soundIsMuted)
        {
            return;
        }

		if (bgmClip.isPlaying) {
			bgmClip.Stop ();
		}
		bgmClip.clip=gameMusic;
        bgmClip.audio.Play();
    }

	/// <summary>
	/// Muting stops both the music and the effects sources. Unmuting restarts only the music;
	/// effects resume the next time one is requested.
	/// </summary>
	public void SetSoundMuted(bool isMuted) {
		soundIsMuted = isMuted;
		
		if (isMuted) {
			if (bgmClip.isPlaying) {
				bgmClip.Stop ();
			}
			if (audio.isPlaying) {
				audio.Stop ();
			}
		} else {
			//restore bgClip based on reference of which one should be playing
			if (currentBgmIsMenu) {
				PlayMenuMusic ();
			} else {
				PlayGameMusic ();
			}
		}

			
	

	}
}
