/*
 * Fills the screen with the loading texture and loads the scene named menu after two seconds.
 */
using UnityEngine;
using System.Collections;

public class SpashScreen : MonoBehaviour {
	public Texture2D loadingTexture;
	IEnumerator Start () {
		yield return new WaitForSeconds(2f);
		Application.LoadLevel("menu");
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnGUI(){
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),loadingTexture);
	}
}
