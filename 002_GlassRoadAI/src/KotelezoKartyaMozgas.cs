/*
 * When clicked, this object slides 75 local units left and then back on the next click, with a tap
 * sound each time. The panel is fully opaque while slid out and at 0.6 alpha while back in place.
 */
using UnityEngine;

public class KotelezoKartyaMozgas : MonoBehaviour
{
	private bool Hide;
	public float Value;
	public UIPanel panel;
	
	private Vector3 ActivePosition;
	private Vector3 HidePosition;
	
	// Use this for initialization
	void Start ()
	{
		Hide = true;
		// The slid-out target is measured from the position at Start. For example, a start x of
		// 200 gives 125.
		ActivePosition = new Vector3(this.gameObject.transform.localPosition.x - 75,this.gameObject.transform.localPosition.y,this.gameObject.transform.localPosition.z); 
		HidePosition = this.gameObject.transform.localPosition;
	}
	
	void OnClick()
	{
		PlayAudio.PlaySound("tap_sound");
		if (Hide)
		{
			iTween.MoveTo(this.gameObject, iTween.Hash(
				"time", 0.5f, "islocal", true, "position", ActivePosition,
				"easetype", iTween.EaseType.easeInQuad, "oncomplete", "onCompleteiTween", "oncompletetarget", this.gameObject));
			panel.alpha = 1f;
		}
		else
		{
			iTween.MoveTo(this.gameObject, iTween.Hash(
				"time", 0.5f, "islocal", true, "position", HidePosition,
				"easetype", iTween.EaseType.easeInQuad, "oncomplete", "onCompleteiTween", "oncompletetarget", this.gameObject));
			panel.alpha = 0.6f;
			
		}
		// The flag flips as soon as the tween starts, so a click during the move heads back toward
		// the other position.
		Hide ^= true;
	}
}
