/*
 * Disables two 2D colliders, found by object name, in Awake, so they are already off before any
 * Start method runs.
 */
using UnityEngine;

public class SetPswCover : MonoBehaviour {
	
	private BoxCollider2D psw_popup_cover;
	private BoxCollider2D psw_logo_cover;
		
	// Use this for initialization
	void Awake () {
		
		psw_popup_cover = GameObject.Find("psw popup cover").GetComponent<BoxCollider2D>();
		psw_popup_cover.enabled = false;
		psw_logo_cover= GameObject.Find("psw logo cover").GetComponent<BoxCollider2D>();
		psw_logo_cover.enabled = false;
		
	}
}
