using UnityEngine;

/// <summary>
/// Paging state of the how-to panel ("ht Panel"): the page shown, kept equal to the ScrollAnimation
/// buttons' counter, and which content is loaded.
/// </summary>
public class Swipe : MonoBehaviour {

	public int counter;
	public bool isRuleBook;
	public bool isBuildingCards;
}
