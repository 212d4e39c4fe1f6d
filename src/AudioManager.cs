/*
 * Plays one looping music clip, picked by its index in musicClips; Awake stores the most recent
 * instance in _instance.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour 
{
	public static AudioManager _instance;
	public AudioSource musicSource;
	public AudioClip[] musicClips;

	void Awake(){
		_instance = this;
	}

	public void PlayMusic(int index){
		musicSource.clip = musicClips [index];
		musicSource.loop = true;
		musicSource.Play ();
	}

	public void StopAllMusic(){
		musicSource.Stop ();
	}
}
