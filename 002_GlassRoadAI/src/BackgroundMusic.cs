using UnityEngine;
using System.Collections;

public class BackgroundMusic : MonoBehaviour {
	
	public AudioClip[] backgroundMusic;
	public AudioSource Music;
	
	// Use this for initialization
	IEnumerator Start () {
		// The start track is drawn from all the clips.
		int i = Random.Range(0,backgroundMusic.Length); 
		while(true) {
			Music.clip = backgroundMusic[i];
			Music.Play();
			while(Music.isPlaying) {
				yield return null;
			}
			// A five-second gap separates tracks; the index wraps back to zero after the last
			// clip.
			yield return new WaitForSeconds(5);
			i++;
			if(i == backgroundMusic.Length) {
				i = 0;	
			}
		}
	}
	
}
