using UnityEngine;
using System.Collections;

/// <summary>
/// On an immediate building. LandScapeManager enables it on the landscape copy when a human has
/// built it; its one-time gain is then routed through Immediate_Gai while Gai waits in its
/// construction step.
/// </summary>
public class ImmediateBuildingProperties : MonoBehaviour
{
	// The gain.
	public int Clay, Brick, Water, Tree, Sand, Glass, Mush, Coal;
	// Empty ("Place...") and pond neighbours of the cell it was built on, set by LandScapeManager.
	public int AdjacentNumber, PondAdjacentNumber;
	// The gain is given once for each empty neighbour (like ClayDepot, WoodDepot) or each pond
	// neighbour (like LoessIsland, SandIsland).
	public bool PerAdjacent, PerPondAdjacent;
	// Wood Trader: the gain is had for one wood, paid first; without wood there is no trade.
	public bool WoodTrader;

	void OnEnable()
	{
		// Gai waits until the gain is given (Immediate_Gai) or the trade is cancelled (Pay).
		GameObject.Find("Gai").GetComponent<Gai>().ActiveUP = false;
		PlayerRawMaterials PRM = GameObject.Find("PlayerRawMaterialManager").GetComponent<PlayerRawMaterials>();
		if (WoodTrader && PRM.TreeValue[PlayerPrefs.GetInt("CurrentPlayer")] > 0)
		{
			Pay pay = GameObject.Find("Pay").GetComponent<Pay>();
			pay.IBP = this;
			pay.Tree = 1;
			pay.Done = false;
			pay.pay();
		}
		else
		{
			int times = WoodTrader ? 0 : PerAdjacent ? AdjacentNumber : PerPondAdjacent ? PondAdjacentNumber : 1;
			GameObject.Find("Immediate_Gai").GetComponent<Immediate_Gai>().Gain(this, times);
		}
	}

	/// <summary>
	/// Started by Pay once the wood is paid.
	/// </summary>
	public IEnumerator WoodTraderFuction()
	{
		// Pay would start this again after every later payment.
		GameObject.Find("Pay").GetComponent<Pay>().IBP = null;
		GameObject.Find("Immediate_Gai").GetComponent<Immediate_Gai>().Gain(this, 1);
		yield break;
	}
}
