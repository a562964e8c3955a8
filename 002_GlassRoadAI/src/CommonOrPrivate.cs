/*
 * On click, writes CorP to the PlayerPrefs key "CorP", which CorPManager polls.
 */
using UnityEngine;

public class CommonOrPrivate : MonoBehaviour {
	
	public int CorP;
	
	void OnClick () {
		PlayerPrefs.SetInt("CorP", CorP);
	}
}
