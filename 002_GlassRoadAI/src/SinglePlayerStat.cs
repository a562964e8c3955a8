/*
 * Draws a row of five text fields in a 100 by 100 GUI area placed at this object's screen
 * position, and logs that position on every OnGUI call.
 */
using UnityEngine;

public class SinglePlayerStat : MonoBehaviour {
	float x = 0;
	float y = 0;
	// Use this for initialization
	void Start () {}
	
	Vector3 screenPos;
	// Update is called once per frame
	void Update () {
		screenPos = Camera.main.WorldToScreenPoint(this.transform.position);
		// Screen coordinates count y up from the bottom, while GUI rectangles count it down from
		// the top, so y is flipped.
		screenPos.y = Screen.height - screenPos.y;
		
	}
	void OnGUI(){
		Debug.Log ("x: "+screenPos.x+" y: "+screenPos.y);
		
		GUILayout.BeginArea (new Rect (screenPos.x, screenPos.y, 100, 100));
		GUILayout.BeginHorizontal();
		GUILayout.TextField ("This is an sized label");
		GUILayout.TextField ("This is an sized label");
		GUILayout.TextField ("This is an sized label");
		GUILayout.TextField ("This is an sized label");
		GUILayout.TextField ("This is an sized label");

		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}
}
