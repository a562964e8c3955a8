using UnityEngine;

/// <summary>
/// The button of the hand-over messages ("PutDown", "FirstCardView") on the SpecialistBar: a click
/// closes the bar and lets GameMotor.CheckCards go on.
/// </summary>
public class HandOverButton : MonoBehaviour {

	void OnClick () {
		StartCoroutine(GameObject.Find("SpecialistBar").GetComponent<SpecialistBar>().DeActivate());
		PlayerPrefs.SetInt("putDownMessege", 0);
	}
}
