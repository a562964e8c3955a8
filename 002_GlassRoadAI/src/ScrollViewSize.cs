/*
 * Turns NGUI scrolling on only when the grid has more than two children and clamps the panel's
 * clip offset every frame. At the bottom, the offset is pinned and the panel is moved by the same
 * amount.
 */
using UnityEngine;
using System.Collections;

public class ScrollViewSize : MonoBehaviour {
	private UIPanel panel;
	private UIScrollView scroll;
	private float size;
	private Vector3 Pos;
	public Vector3 OrgPos;
	public bool PosCheck;
	public bool IsCards;
	public Transform Grid;

	void Awake () {
		PosCheck = false;
		panel = gameObject.GetComponent<UIPanel>();
		scroll = gameObject.GetComponent<UIScrollView>();
		OrgPos = transform.localPosition;
		// A cards list uses the Grid set in the Inspector; otherwise this object's own children
		// are counted.
		if(!IsCards){
			Grid = transform;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Grid.transform.childCount > 2){
			scroll.enabled = true;
			if(!PosCheck){
				PosCheck = true;
			}
			// The lowest offset is childCount*-100+200. With 5 children that is -300, and the
			// position becomes 435+3*100=735, so offset plus position stays at the top value of
			// 435.
			if(panel.clipOffset.y < Grid.childCount*-100+200){
				Pos = new Vector3(OrgPos.x, OrgPos.y+(Grid.childCount-2)*0.19f, 0f);
				transform.localPosition = new Vector3(0f, 435+(Grid.childCount-2)*100, 0f);
				panel.clipOffset = new Vector2(0f, Grid.childCount*-100+200);
			}
			// Scrolling above the top puts the panel back where it was in Awake, with a zero
			// offset.
			if(panel.clipOffset.y > 0f){
				Pos = OrgPos;
				transform.localPosition = Pos;
				panel.clipOffset = new Vector2(0f, 0f);
			}
		}
		else{
			scroll.enabled = false;
		}
	}

	IEnumerator Yield(){
		yield return new WaitForSeconds(0.5f);
		OrgPos = transform.localPosition;
		print(OrgPos);
	}
}
