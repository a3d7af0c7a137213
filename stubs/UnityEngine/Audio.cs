// Stand-in for Unity's audio. There is no sound device: an AudioSource prints what it plays, and
// a clip it plays counts as playing until its length has passed, or for ever when it loops.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		private float playedFor;
		private bool playing;

		public AudioClip clip;
		public bool loop;
		public float volume = 1f;

		public bool isPlaying { get { return playing; } }

		public void Play()
		{
			playing = clip != null;
			playedFor = 0f;
			Debug.Log("audio " + name + ": play " + (clip == null ? "nothing" : clip.name) + (loop ? " (loop)" : string.Empty));
		}

		public void Stop()
		{
			if (playing)
			{
				Debug.Log("audio " + name + ": stop " + clip.name);
			}
			playing = false;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Debug.Log("audio " + name + ": one shot " + (clip == null ? "nothing" : clip.name));
		}

		internal void Advance(float deltaTime)
		{
			playedFor += deltaTime;
			if (playing && !loop && playedFor >= clip.length)
			{
				playing = false;
			}
		}
	}
}
