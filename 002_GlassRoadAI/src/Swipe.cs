using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Paging state of the how-to panel ("ht Panel"): the page shown, kept equal to the ScrollAnimation
/// buttons' counter, and which content is loaded. A horizontal swipe turns the page through the
/// forward or back arrow, within the pages of that content.
/// </summary>
public class Swipe : MonoBehaviour, IDragHandler, IEndDragHandler {

	public int counter;
	public bool isRuleBook;
	public bool isBuildingCards;
	private Vector2 distance;

	public void OnDrag (PointerEventData data) {
		distance += data.delta;
	}

	/// <summary>
	/// The rule book's pages run from 0 to 8 and the building cards' from 0 to 3. A swipe to the
	/// left brings the next page, as the pages slide left on forward.
	/// </summary>
	public void OnEndDrag (PointerEventData data) {
		int lastPage = isRuleBook ? 8 : isBuildingCards ? 3 : 0;
		if (Mathf.Abs(distance.x) > Mathf.Abs(distance.y)) {
			if (distance.x < 0 && counter < lastPage) {
				GameObject.Find("ht forward").GetComponent<ScrollAnimation>().OnMouseUp();
			} else if (distance.x > 0 && counter > 0) {
				GameObject.Find("ht backward").GetComponent<ScrollAnimation>().OnMouseUp();
			}
		}
		distance = new Vector2(0, 0);
	}
}
