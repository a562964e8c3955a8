using UnityEngine;

/// <summary>
/// Opens or closes the pop-up of the card it sits on. A card with PopUpOCN set is a building card
/// (PopUpOCN is the building to show); any other is a specialist card, shown through its
/// OriginalCardName.
/// </summary>
public class PopUpSwitcher : MonoBehaviour {

	public string PopUpOCN;
	public bool IsListCard;

	// NGUI sends OnClick to disabled components too.
	void OnClick () {
		if (enabled) {
			Action();
		}
	}

	/// <summary>
	/// PopUp.Pop toggles, so a call while the card is shown closes it; the card is only set when
	/// opening.
	/// </summary>
	public void Action () {
		PopUp pop = GameObject.Find("PopUpManager").GetComponent<PopUp>();
		if (!string.IsNullOrEmpty(PopUpOCN)) {
			if (pop.BCardON == 0) {
				pop.BOCN = PopUpOCN;
				pop.cardtype = gameObject.tag;
				pop.ListItem = IsListCard;
			}
			pop.switcher = 1;
		} else {
			if (pop.CardON == 0) {
				pop.OCN = GetComponent<OriginalCardName>();
				// During card selection this card is the one the Ready button sends.
				if (pop.SelectPeriod) {
					ReadyButton RB = GameObject.Find("SelectCardReady").GetComponent<ReadyButton>();
					RB.ListCardObject = gameObject;
					RB.SelectedCardName = pop.OCN.OriginalName;
				}
			}
			pop.switcher = 0;
		}
		pop.Pop();
	}
}
