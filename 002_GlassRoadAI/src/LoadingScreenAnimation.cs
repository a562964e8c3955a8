/*
 * Clicking this object toggles the scene object named "Loading_Screen" through its
 * "loadingScreenMove" Animator bool, enabling it before opening and disabling it behind a cover on
 * closing; with Join set, clicks are ignored until JoinServer's SelectedRoom is non-null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadingScreenAnimation : MonoBehaviour 
{
	//loading screen
	GameObject LoadingScreen;
	Animator loadingScreenAnimator;
	JoinServer JS;

	//camera cover
	public GameObject cover;

	public bool Join;


	// Use this for initialization
	void Awake()
	{
		// Join is read here, so it must be set before Awake runs; JS stays null when Join is
		// false, and OnMouseUp never touches it in that case.
		if (Join == true)		
		{JS = GetComponent<JoinServer>();}


		LoadingScreen = GameObject.Find("Loading_Screen");
		loadingScreenAnimator = LoadingScreen.GetComponent<Animator>();
	}

	public void OnMouseUp()
	{
		if (Join == true)
		{
			if (JS.SelectedRoom != null)
			{Activate();}
		}
		else
		{Activate();}
	}
	
	public void Update()
	{


	}

	void Activate()
	{
		if (loadingScreenAnimator.GetBool("loadingScreenMove") == true)
		{
			StartCoroutine(wait(0));
			StartCoroutine(activateCover());
		}
		else
		{
			LoadingScreen.SetActive(true);
			StartCoroutine(wait(1));
		}
	}

	IEnumerator wait(float howLong)
	{
		yield return new WaitForSeconds(howLong);
		loadingScreenAnimator.SetBool("loadingScreenMove", !loadingScreenAnimator.GetBool("loadingScreenMove"));
	}

	IEnumerator activateCover()
	{
		cover.SetActive(true);
		yield return new WaitForSeconds(2);
		cover.SetActive(false);
		LoadingScreen.SetActive(false);
	}
}
