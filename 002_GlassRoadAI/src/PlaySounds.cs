/*
 * Plays five bird sounds and a hammering sound, each on its own random schedule. Awake caches the
 * sources by object name, and Start gives each one a random first delay of up to 30 s, or 20 s for
 * hammering. PlayMusic then keeps each source going by restarting itself after every play.
 */
using UnityEngine;
using System.Collections;

public class PlaySounds : MonoBehaviour {
	private AudioSource bird1;
	private AudioSource bird2;
	private AudioSource bird3;
	private AudioSource bird4;
	private AudioSource bird5;
	private AudioSource hammer;
	float time;
	int playCount;

	void Awake()
	{
		bird1 = GameObject.Find ("bird1").GetComponent<AudioSource>();
		bird2 = GameObject.Find ("bird2").GetComponent<AudioSource>();
		bird3 = GameObject.Find ("bird3").GetComponent<AudioSource>();
		bird4 = GameObject.Find ("bird4").GetComponent<AudioSource>();
		bird5 = GameObject.Find ("bird5").GetComponent<AudioSource>();
		hammer = GameObject.Find ("hammering").GetComponent<AudioSource>();
		playCount = 0;
	}
	// Use this for initialization
	void Start () {
		time = Random.Range (0f, 30f);
		StartCoroutine (PlayMusic (time, bird1));

		time = Random.Range (0f, 30f);
		StartCoroutine (PlayMusic (time, bird2));

		time = Random.Range (0f, 30f);
		StartCoroutine (PlayMusic (time, bird3));

		time = Random.Range (0f, 30f);
		StartCoroutine (PlayMusic (time, bird4));

		time = Random.Range (0f, 30f);
		StartCoroutine (PlayMusic (time, bird5));

		time = Random.Range (0f, 20f);
		StartCoroutine (PlayMusic (time, hammer));
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Repeats forever with a wait between the clip length and 10 seconds; playCount counts the plays
	/// across all sounds.
	/// </summary>
	IEnumerator PlayMusic(float waitFor, AudioSource playSound)
	{
		yield return new WaitForSeconds (waitFor);
		playCount++;
		playSound.Play ();
		// The wait counts from the start of play and is at least the clip length, so the same
		// source is never restarted mid-clip; a 4 s clip waits 4 to 10 s.
		waitFor = Random.Range (playSound.audio.clip.length, 10f);
		StartCoroutine (PlayMusic (waitFor, playSound));
	}
	
}
