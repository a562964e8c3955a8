/*
 * Loops ambient birds, hammering and background music in the main scene. Awake caches the sources
 * by object name and puts the eight music sources into musics. Start gives each ambient source,
 * and one randomly picked track, a random first delay. PlaySound and PlayMusic then reschedule
 * themselves indefinitely by starting a new coroutine after each play, so each chain keeps one
 * live coroutine.
 */
using UnityEngine;
using System.Collections;

public class PlaySoundAndMusicMainScene : MonoBehaviour
{
	
	private AudioSource bird1;
	private AudioSource bird2;
	private AudioSource bird3;
	private AudioSource bird4;
	private AudioSource bird5;
	private AudioSource hammer;
	private AudioSource bg_music_1;
	private AudioSource bg_music_2;
	private AudioSource bg_music_3;
	private AudioSource bg_music_4;
	private AudioSource bg_music_5;
	private AudioSource bg_music_6;
	private AudioSource bg_music_7;
	private AudioSource bg_music_8;
	AudioSource music;
	/// <summary>
	/// Eight music sources indexed 0 to 7; the debug loop in PlayMusic walks exactly eight entries.
	/// </summary>
	AudioSource[] musics;
	float time;
	int musicNumber;
	int j;
	void Awake()
	{
		musics = new AudioSource[8];
		bird1 = GameObject.Find ("bird1").GetComponent<AudioSource>();
		bird2 = GameObject.Find ("bird2").GetComponent<AudioSource>();
		bird3 = GameObject.Find ("bird3").GetComponent<AudioSource>();
		bird4 = GameObject.Find ("bird4").GetComponent<AudioSource>();
		bird5 = GameObject.Find ("bird5").GetComponent<AudioSource>();
		hammer = GameObject.Find ("hammering").GetComponent<AudioSource>();

		bg_music_1 = GameObject.Find ("bg_music_1").GetComponent<AudioSource>();
		bg_music_2 = GameObject.Find ("bg_music_2").GetComponent<AudioSource>();
		bg_music_3 = GameObject.Find ("bg_music_3").GetComponent<AudioSource>();
		bg_music_4 = GameObject.Find ("bg_music_4").GetComponent<AudioSource>();
		bg_music_5 = GameObject.Find ("bg_music_5").GetComponent<AudioSource>();
		bg_music_6 = GameObject.Find ("bg_music_6").GetComponent<AudioSource>();
		bg_music_7 = GameObject.Find ("bg_music_7").GetComponent<AudioSource>();
		bg_music_8 = GameObject.Find ("bg_music_8").GetComponent<AudioSource>();

		musics [0] = bg_music_1;
		musics[1] = bg_music_2;
		musics[2] = bg_music_3;
		musics[3] = bg_music_4;
		musics[4] = bg_music_5;
		musics[5] = bg_music_6;
		musics[6] = bg_music_7;
		musics[7] = bg_music_8;
	}

	void Start () {
		time = Random.Range (0f, 30f);
		StartCoroutine (PlaySound (time, bird1));

		time = Random.Range (0f, 30f);
		StartCoroutine (PlaySound (time, bird2));

		time = Random.Range (0f, 30f);
		StartCoroutine (PlaySound (time, bird3));

		time = Random.Range (0f, 30f);
		StartCoroutine (PlaySound (time, bird4));

		time = Random.Range (0f, 30f);
		StartCoroutine (PlaySound (time, bird5));

		time = Random.Range (0f, 20f);
		StartCoroutine (PlaySound (time, hammer));



		// Random.Range with int bounds excludes the upper bound, so this picks an index from 0 to
		// 7.
		musicNumber = Random.Range (0, musics.Length);
		music = musics [musicNumber];
		time = Random.Range (0f, 30f);
		StartCoroutine (PlayMusic (time, music));

	}

	IEnumerator PlaySound(float waitFor, AudioSource playSound)
	{
		yield return new WaitForSeconds (waitFor);
		playSound.Play ();
		// The wait counts from the start of play and is at least the clip length, so a source is
		// not restarted mid-clip; a 3 s clip waits 3 to 10 s. The audio property gives the
		// AudioSource on the same GameObject.
		waitFor = Random.Range (playSound.audio.clip.length, 10f);
		StartCoroutine (PlaySound (waitFor, playSound));
	}

	IEnumerator PlayMusic(float waitFor, AudioSource playMusic)
	{
		yield return new WaitForSeconds (waitFor);
		playMusic.Play ();
		j = 0;
		// Logs whether each of the eight tracks is playing, for debugging.
		while(j < 8)
		{
			Debug.Log (musics [j] + " " + musics[j].isPlaying);
			j++;
		}
		Debug.Log ("\n");
		// The next start falls between the end of the current clip and 120 s after it, so a 180 s
		// track gives 180 to 300 s. The next track is drawn at random and can be the same one.
		waitFor = Random.Range (playMusic.audio.clip.length, playMusic.audio.clip.length + 120);
		musicNumber = Random.Range (0, musics.Length);
		playMusic = musics [musicNumber];
		StartCoroutine (PlayMusic (waitFor, playMusic));
	}

}
