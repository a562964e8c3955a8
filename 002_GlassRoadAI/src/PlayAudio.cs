/*
 * Plays a named clip on one shared AudioSource: the static PlaySound finds the object named
 * PlayAudio, and SelectSound plays the last clip whose name matches, or keeps the previous clip if
 * none does.
 */
using UnityEngine;

public class PlayAudio : MonoBehaviour {

	public AudioClip[] clips;
	public AudioSource sound;

	static public void PlaySound(string soundName)
	{
      	GameObject.Find("PlayAudio").GetComponent<PlayAudio>().SelectSound(soundName);
	}
	public void SelectSound(string soundName)
	{
		for(int i = 0; i < clips.Length; i++){
			AudioClip currentClip = clips[i];
			if(currentClip.name == soundName)
			{
				sound.clip = currentClip; 
			}
		}
		sound.Play();
	}
}
