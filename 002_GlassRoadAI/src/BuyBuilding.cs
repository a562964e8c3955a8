using UnityEngine;

/// <summary>
/// The "Buy!" button. A clicked building card hands itself over in SBC; a click on Buy! starts
/// that card's purchase, once.
/// </summary>
public class BuyBuilding : MonoBehaviour {

	public SelectBuildingCard SBC;

	void OnClick () {
		if (SBC != null) {
			SelectBuildingCard card = SBC;
			SBC = null;
			card.Activate();
		}
	}
}
