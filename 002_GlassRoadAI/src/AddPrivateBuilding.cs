using UnityEngine;

/// <summary>
/// On "AddPrivateCard". The Feudal Lord's ability: a building card for the player's private offer.
/// </summary>
public class AddPrivateBuilding : MonoBehaviour
{
	public GameMotor GM;
	// Its Processing/Immadiate/Bonus entries are the players' private offer grids.
	public CorPManager CorP;

	/// <summary>
	/// The card is drawn from one of the three decks, chosen at random among those with cards left,
	/// so that deck's counter stays true for the AI.
	/// </summary>
	public void AddCard(int ID)
	{
		Spawn_BuildingCards[] decks = { GM.SpawnProcessingBuilding, GM.SpawnImmediateBuilding, GM.SpawnBonusBuilding };
		GameObject[] offers = { CorP.Processing[ID], CorP.Immadiate[ID], CorP.Bonus[ID] };
		int first = Random.Range(0, 3);
		for (int i = 0; i < 3; i++)
		{
			int d = (first + i) % 3;
			if (decks[d].Draw(offers[d].transform))
			{
				offers[d].GetComponent<UIGrid>().Reposition();
				return;
			}
		}
	}
}
