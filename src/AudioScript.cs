/*
 * Plays one-shot button and horn clips through audioPlay, reached through a static Instance that
 * is found lazily.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour
{
	public AudioClip BtnClip;
	public AudioClip hrnClip;

	public AudioSource audioPlay;
	public AudioSource audioplaytrain;
	private static AudioScript instance;
	
	public static AudioScript Instance {
		get {
			// The first access searches the scene, and later accesses reuse the cached reference.
			if (instance == null) {
				instance = FindObjectOfType<AudioScript> ();
			}
			return instance;
		}
	}

	public void ButtonSound ()
	{
		audioPlay.GetComponent<AudioSource>().PlayOneShot (BtnClip);

	}
	public void HornSound ()
	{
		audioPlay.GetComponent<AudioSource>().PlayOneShot (hrnClip);
	}
	
	void Start ()
	{
	}
	
}
