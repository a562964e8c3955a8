/*
 * Plays the first two audio sources in turn, starting with a random one. Each source is enabled
 * only while it plays, with a one-second gap between tracks.
 */
using UnityEngine;
using System.Collections;

public class MenuBackgroundMusic : MonoBehaviour {
	
	public AudioSource[] backgroundMusic;
	
	// Use this for initialization
	IEnumerator Start () {
		// The integer overload of Random.Range excludes its upper bound, so this gives 0 or 1 and
		// the array needs at least two sources.
		int i = Random.Range(0,2);
		while(true) {
			backgroundMusic[i].enabled = true;
			backgroundMusic[i].Play();
			while(backgroundMusic[i].isPlaying) {
				yield return null;
			}
			backgroundMusic[i].enabled = false;
			yield return new WaitForSeconds(1);
			if(i == 0) {
				i = 1;	
			}
			else{
				i = 0;	
			}
		}
	}
	
}
