// Stand-in for Unity's animation, audio and particle components and assets (Animation,
// AnimationState, AnimationClip, AudioSource, AudioClip, Sprite, ParticleSystem). Nothing is drawn
// or heard: clips only keep their state.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		string playing;

		public AnimationState this [string name] {
			get {
				if (!states.ContainsKey (name))
					states [name] = new AnimationState ();
				return states [name];
			}
		}

		public void Play (string animation)
		{
			playing = animation;
		}

		public bool IsPlaying (string name) => playing == name;

		// Called each frame by the engine: the playing clip moves on by deltaTime × speed.
		internal void Advance ()
		{
			if (playing != null)
				this [playing].time += Time.deltaTime * this [playing].speed;
		}
	}

	public class AnimationState
	{
		public float speed = 1;
		public float time;
	}

	public class AnimationClip : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class AudioSource : Behaviour
	{
		// Every clip given to PlayOneShot, in order.
		public readonly List<AudioClip> played = new List<AudioClip> ();

		public bool isPlaying { get; private set; }

		public void PlayOneShot (AudioClip clip)
		{
			played.Add (clip);
			isPlaying = true;
		}

		public void Stop () => isPlaying = false;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play () => isPlaying = true;

		public void Stop () => isPlaying = false;
	}
}
