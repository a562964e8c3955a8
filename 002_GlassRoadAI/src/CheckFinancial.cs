using UnityEngine;

/// <summary>
/// Rechecks the common offer after each change of goods: a card the current player can pay stays
/// white, one they can't is greyed. No rule of the game takes a card out of the common offer for
/// this, so nothing is queued in ViewSelect.toDeleteBuildings.
/// </summary>
public class CheckFinancial : MonoBehaviour
{
	public bool Active;
	public ViewSelect VSelect;
	public PlayerRawMaterials PRM;

	public void Check()
	{
		// PlayerRawMaterials also calls it unguarded after each brick or glass it makes.
		if (!Active)
		{
			return;
		}
		int ID = PlayerPrefs.GetInt("CurrentPlayer");
		foreach (Transform row in VSelect.BuildingCards)
		{
			foreach (Transform card in row)
			{
				SelectBuildingCard SBC = card.GetComponent<SelectBuildingCard>();
				// SelectBuildingCard.Activate's rule: food and coal both from one wheel, the rest each from its own.
				bool canPay = SBC.Brick <= PRM.BrickValue[ID] && SBC.Clay <= PRM.ClayValue[ID] && SBC.Glass <= PRM.GlassValue[ID]
					&& SBC.Sand <= PRM.SandValue[ID] && SBC.Water <= PRM.WaterValue[ID] && SBC.Tree <= PRM.TreeValue[ID]
					&& (SBC.Mush <= PRM.BMushValue[ID] && SBC.Coal <= PRM.BCoalValue[ID] || SBC.Mush <= PRM.GMushValue[ID] && SBC.Coal <= PRM.GCoalValue[ID]);
				card.GetComponent<UISprite>().color = canPay ? Color.white : Color.gray;
			}
		}
	}
}
