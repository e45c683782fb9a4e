/*
 * Plays one-shot clips through this object's AudioSource. Looping train and helicopter background
 * sounds are switched on and off by activating their GameObjects.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioClip PlayerGunSound,SoldierDieSound,SoldierFireSound,TrainSound,HeliFireSound;
	public GameObject TrainBacgroundSound,HeliBackGroundSound;

	// Use this for initialization
	void Start () {
	// The train background sound starts off until PlayTrainSound activates it.
	TrainBacgroundSound.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Plays the same clip as Play_EnemyFire_Sound.
	/// </summary>
	void PlaySoldierGunSound()
	{
		GetComponent<AudioSource> ().PlayOneShot (SoldierFireSound);
	}

	void PlayHeliGunSound()
	{
		GetComponent<AudioSource> ().PlayOneShot (HeliFireSound);
	}

	void PlayHeliSound()
	{
		HeliBackGroundSound.SetActive (true);
	}

	void  StopHeliSound()
	{
		HeliBackGroundSound.SetActive (false);
	}

	void PlayPlayerGunSound()
	{
		GetComponent<AudioSource> ().PlayOneShot (PlayerGunSound);
	}

	void PlayLauncherFireSound()
	{

	}
	void Play_Thunder_Sound()
	{

	}

	void Play_EnemyDie_Sound()
	{   
		GetComponent<AudioSource> ().PlayOneShot (SoldierDieSound);
	}

	void Play_EnemyFire_Sound()
	{
		GetComponent<AudioSource> ().PlayOneShot (SoldierFireSound);
	}

	void PlayTrainSound()
	{
		TrainBacgroundSound.SetActive (true);
	}

	void StopTrainSound()
	{
		TrainBacgroundSound.SetActive (false);
	}


	/// <summary>
	/// Stops only this AudioSource, so the train and helicopter background objects keep playing
	/// until they are deactivated.
	/// </summary>
	public void StopSound()
	{
		GetComponent<AudioSource> ().Stop ();
	}
}
