using UnityEngine;

/// <summary>
/// One building deck and its row of the common offer. It sits on the row's grid, the GameObject
/// named "Processing", "Immediate" or "Bonus", and that name also says which deck it is. The 31
/// cards of each kind are the AI's own lists. RandomNumbers is the shuffled order of the cards, and
/// the deck's counter is the number of cards drawn so far, so PlayerUpdate rebuilds the hidden stack
/// as RandomNumbers[counter..30].
/// </summary>
public class Spawn_BuildingCards : MonoBehaviour
{
	public GameMotor GM;

	// The AI's lists themselves, not copies (a field would be serialized into the scene).
	public string[] ProcessingCards { get { return GlassRoadAI.Building.processingBuildingNames; } }
	public string[] ImmediateCards { get { return GlassRoadAI.Building.immediateBuildingNames; } }
	public string[] BonusCards { get { return GlassRoadAI.Building.bonusBuildingNames; } }

	public int[] RandomNumbers;
	public int ProcessingCounter, ImmediateCounter, BonusCounter;

	// The cards Tutorial.cs plays go to the front of their decks, so the first offer holds them.
	private string[] TutorialCards = { "SandPit", "ClayPit", "SwampHut", "Buttery", "GlassmakersVillage" };

	void Start()
	{
		string[] deck = Deck();
		// In multiplayer every client seeds with the room name, so all of them deal the same cards.
		int seed = GM.Multiplayer ? 0 : System.Environment.TickCount;
		foreach (char c in (GM.Multiplayer ? PhotonNetwork.room.name : string.Empty) + name)
		{
			seed = seed * 31 + c;
		}
		System.Random random = new System.Random(seed);
		RandomNumbers = new int[deck.Length];
		for (int i = 0; i < deck.Length; i++)
		{
			int j = random.Next(i + 1);
			RandomNumbers[i] = RandomNumbers[j];
			RandomNumbers[j] = i;
		}
		int first = 0;
		foreach (string card in TutorialCards)
		{
			int at = System.Array.IndexOf(RandomNumbers, System.Array.IndexOf(deck, card));
			if (GM.Tutorial && at >= 0)
			{
				RandomNumbers[at] = RandomNumbers[first];
				RandomNumbers[first++] = System.Array.IndexOf(deck, card);
			}
		}
		Fill();
	}

	/// <summary>
	/// At a new round the empty places of the row are filled again; the cards left lie on.
	/// </summary>
	public void CardReplacement()
	{
		if (Fill())
		{
			GM.cardReplacement = true;
		}
	}

	/// <summary>
	/// Fills the row up to 4 cards, or 5 with four players, while the deck lasts.
	/// </summary>
	private bool Fill()
	{
		int size = GM.NumberOfPlayers < 4 ? 4 : 5;
		bool added = false;
		while (transform.childCount < size && Draw(transform))
		{
			added = true;
		}
		GetComponent<UIGrid>().Reposition();
		return added;
	}

	/// <summary>
	/// Puts the next card of the deck under parent, named by its class name as the rest of the code
	/// finds the cards. False when the deck is empty.
	/// </summary>
	public bool Draw(Transform parent)
	{
		string[] deck = Deck();
		int drawn = name == "Processing" ? ProcessingCounter : name == "Immediate" ? ImmediateCounter : BonusCounter;
		if (drawn >= deck.Length)
		{
			return false;
		}
		string card = deck[RandomNumbers[drawn]];
		NGUITools.AddChild(parent.gameObject, Resources.Load<GameObject>(name + "Buildings/" + card)).name = card;
		if (name == "Processing")
		{
			ProcessingCounter++;
		}
		else if (name == "Immediate")
		{
			ImmediateCounter++;
		}
		else
		{
			BonusCounter++;
		}
		return true;
	}

	private string[] Deck()
	{
		return name == "Processing" ? ProcessingCards : name == "Immediate" ? ImmediateCards : BonusCards;
	}
}
