/*
 * Clicking this object toggles a how-to-play panel by flipping its Animator's "howToPlayMove"
 * bool: it enables the panel before opening it, and on closing it hides the panel behind a cover.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HowToPlayAnimation : MonoBehaviour 
{
	Animator howToPlayAnimator;

	//camera cover
	public GameObject cover;

	//how to plays
	public GameObject howToPlay;

	// Use this for initialization
	void Awake()
	{
		howToPlayAnimator = howToPlay.GetComponent<Animator>();
	}

	void OnMouseUp()
	{
		bool ifShownToUser = howToPlayAnimator.GetBool("howToPlayMove");
		if (ifShownToUser == true)
		{
			StartCoroutine(wait(0));
			StartCoroutine(activateCover());
		}
		else
		{
			howToPlay.SetActive(true);
			StartCoroutine(wait(1));
		}
	}

	IEnumerator wait(float howLong)
	{
		yield return new WaitForSeconds(howLong);
		howToPlayAnimator.SetBool("howToPlayMove", !howToPlayAnimator.GetBool("howToPlayMove"));
	}

	IEnumerator activateCover()
	{
		cover.SetActive(true);
		// The panel stays active for two seconds after the bool flips back, and only then is it
		// disabled along with the cover.
		yield return new WaitForSeconds(2);
		cover.SetActive(false);
		howToPlay.SetActive(false);
	}

}
