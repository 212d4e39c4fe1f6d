/*
 * Plays clips from one shared array on two sources, source1 and source3, and only ever stops
 * bgmSource; Awake stores the latest instance in obj.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour 
{
	public static SoundManager obj;
	public AudioSource bgmSource;
	public AudioSource source1;
	public AudioSource source3;
	public AudioClip[] clips;

	void Awake(){
		obj = this;
	}

	public void StopBgM(){
		bgmSource.Stop ();
	}

	// loop is 1 for a looping clip.
	public void PlaySource1Clip(int clip,int loop){
		Play (source1, clip, loop);
	}

	public void PlaySource3Clip(int clip,int loop,string note){
		print (note);
		Play (source3, clip, loop);
	}

	void Play(AudioSource source,int clip,int loop){
		source.clip = clips [clip];
		// Only a loop value of 1 loops; 0 or any other value plays the clip once.
		source.loop = loop == 1;
		source.Play ();
	}
}
