using UnityEngine;

public class SliderValue : MonoBehaviour {
	public float value;
	public UISlider Slider;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Clicking sets the linked slider to this preset value.
	/// </summary>
	void OnClick(){
		PlayAudio.PlaySound("tap_sound");
		Slider.value = value;
	}
}
