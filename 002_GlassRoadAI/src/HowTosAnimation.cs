/*
 * Clicking this object toggles a how-to's panel through the "howTosMove" Animator bool. While the
 * panel opens, the "Menu Resolution" canvas sorting order is raised to 16, and it drops back to 10
 * one second after closing starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HowTosAnimation : MonoBehaviour 
{
	Animator how_tos_animator;
	Canvas canvas;

	//the how to's
	public GameObject howTos;

	//camera cover
	public GameObject cover;


	// Use this for initialization
	void Awake()
	{
		how_tos_animator = howTos.GetComponent<Animator>();
		// Awake needs a GameObject named "Menu Resolution" that has a Canvas; if Find returns
		// null, this line throws.
		canvas = GameObject.Find("Menu Resolution").GetComponent<Canvas>();
	}

	void OnMouseUp()
	{
		bool ifShownToUser = how_tos_animator.GetBool("howTosMove");
		if (ifShownToUser == true)
		{
			StartCoroutine(wait(0));
			StartCoroutine(activateCover());
			StartCoroutine(canvasLayer());
		}
		else
		{
			howTos.SetActive(true);
			StartCoroutine(wait(1));
			canvas.sortingOrder =16;
		}
	}

	IEnumerator wait(float howLong)
	{
		yield return new WaitForSeconds(howLong);
		how_tos_animator.SetBool("howTosMove", !how_tos_animator.GetBool("howTosMove"));
	}

	IEnumerator activateCover()
	{
		cover.SetActive(true);
		yield return new WaitForSeconds(2);
		cover.SetActive(false);
		howTos.SetActive(false);
	}

	IEnumerator canvasLayer()
	{
		yield return new WaitForSeconds(1);
		canvas.sortingOrder =10;
	}

}
