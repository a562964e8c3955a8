using UnityEngine;
using System.Collections;

/// <summary>
/// One ability of a specialist card (its ActionTop or ActionLower), or one option of a
/// sub-function bar. It stays disabled until pressed (ActivateCardAction) or until the tutorial
/// enables it; enabling it hands the ability's goods and what else it does to Gai.
/// </summary>
public class CardActions : MonoBehaviour
{
	// The sub-function bar Gai opens ("PitWorker", "PondBuilder", "ForestManager", "Supplier", "Cultivator").
	public string CardSubFunctionName;
	public int Clay, Water, Tree, Sand, Mush, Coal;
	// "Pit", "Pond", "Grove" or "Forest" when the goods come once for each such tile of the player
	// (LandScapeManager counts them in "Player_{ID}_{tile}"); empty for fixed goods.
	public string PerLandscape;
	// What Gai does for the ability besides the goods; set on the card for each ability.
	public bool HaveSubFunction, TwoComponent, Feudal, IsNature, grove, pond, pit, construction, FuelColl, Roofing, Supplier;
	public string SupplierTarget;
	private Gai gai;

	void OnEnable()
	{
		gai = GameObject.Find("Gai").GetComponent<Gai>();
		// An option: Gai already runs the card's ability and waits for this choice.
		if (PlayerPrefs.GetInt("HideSpecialistCard") == 1)
		{
			SetGai();
			enabled = false;
		}
		else
		{
			StartCoroutine(Ability());
		}
	}

	private IEnumerator Ability()
	{
		// The tutorial sends the ability's command itself before enabling it.
		if (!GameObject.Find("GameMOTOR").GetComponent<GameMotor>().Tutorial)
		{
			CommandProcessing CP = GameObject.Find("CommandProcessing").GetComponent<CommandProcessing>();
			CP.Command = "spa:" + (name == "ActionTop" ? 1 : 2);
			CP.StartCoroutine(CP.Process());
			while (CP.Command != string.Empty)
			{
				yield return null;
			}
		}
		gai.CA = this;
		gai.RMActive = false;
		SetGai();
		gai.gai();
	}

	private void SetGai()
	{
		int times = string.IsNullOrEmpty(PerLandscape) ? 1 : PlayerPrefs.GetInt("Player_" + PlayerPrefs.GetInt("CurrentPlayer") + "_" + PerLandscape);
		gai.Clay = Clay * times;
		gai.Water = Water * times;
		gai.Tree = Tree * times;
		gai.Sand = Sand * times;
		gai.Mush = Mush * times;
		gai.Coal = Coal * times;
		gai.CardSubFunctionName = CardSubFunctionName;
		gai.HaveSubFunction = HaveSubFunction;
		gai.TwoComponent = TwoComponent;
		gai.Feudal = Feudal;
		gai.IsNature = IsNature;
		gai.grove = grove;
		gai.pond = pond;
		gai.pit = pit;
		gai.construction = construction;
		gai.FuelColl = FuelColl;
		gai.Roofing = Roofing;
		gai.Supplier = Supplier;
		gai.SupplierTarget = SupplierTarget;
		// Gai's construction, nature and sub-function steps each run once per New.
		gai.New = true;
	}

	/// <summary>
	/// Gai is done with the ability: it leaves the card, which folds once no ability is left.
	/// </summary>
	public void Delete()
	{
		gai.CA = null;
		Destroy(gameObject);
	}
}
