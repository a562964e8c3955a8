using UnityEngine;
using System.Collections;

/// <summary>
/// Routes an immediate building's gain to the brick or glass works as Gai routes a specialist's,
/// while Gai itself waits in its construction step. As long as "ImmediateCard" is 1,
/// CommandProcessing takes each routed amount off these counters instead of Gai's.
/// </summary>
public class Immediate_Gai : MonoBehaviour
{
	public int Glass, Sand, Mush, Coal, Water, Tree, Brick, Clay;
	// RM is the amount chosen with Up and Down, at most RMmax, the amount of the good shown.
	public int RM, RMmax;
	public bool RMActive;
	public bool ActiveUP;
	private Gai gai;
	private CommandProcessing CP;
	private StatusBar Status;
	private UIPanel BrickPanel, GlassPanel;
	private BoxCollider BrickBox, GlassBox, Cover;
	private UILabel RawAmountLabel;
	private UISprite RawMaterialSprite;
	private MaterialUpDown Up, Down;

	void Start()
	{
		gai = GameObject.Find("Gai").GetComponent<Gai>();
		CP = GameObject.Find("CommandProcessing").GetComponent<CommandProcessing>();
		Status = GameObject.Find("StatusBar").GetComponent<StatusBar>();
		BrickPanel = GameObject.Find("BrickSwitcher").GetComponent<UIPanel>();
		GlassPanel = GameObject.Find("GlassSwitcher").GetComponent<UIPanel>();
		BrickBox = BrickPanel.transform.GetComponentInChildren<BoxCollider>();
		GlassBox = GlassPanel.transform.GetComponentInChildren<BoxCollider>();
		Cover = GameObject.Find("Cover").GetComponent<BoxCollider>();
		RawAmountLabel = GameObject.Find("RawAmountCounter").GetComponent<UILabel>();
		RawMaterialSprite = GameObject.Find("RMaterialSprite").GetComponent<UISprite>();
		Up = GameObject.Find("Up").GetComponent<MaterialUpDown>();
		Down = GameObject.Find("Down").GetComponent<MaterialUpDown>();
	}

	/// <summary>
	/// Takes over the building's gain, times over.
	/// </summary>
	public void Gain(ImmediateBuildingProperties IBP, int times)
	{
		Glass = IBP.Glass * times;
		Sand = IBP.Sand * times;
		Mush = IBP.Mush * times;
		Coal = IBP.Coal * times;
		Water = IBP.Water * times;
		Tree = IBP.Tree * times;
		Brick = IBP.Brick * times;
		Clay = IBP.Clay * times;
		PlayerPrefs.SetInt("ImmediateCard", 1);
		PlayerPrefs.SetInt("IBPSwitch", 0);
		RMActive = false;
		StartCoroutine(Status.Activate("RawAmount", PlayerPrefs.GetString("Player" + PlayerPrefs.GetInt("CurrentPlayer") + "Name"), 0));
		ActiveUP = true;
	}

	void Update()
	{
		if (ActiveUP)
		{
			RawAmountLabel.text = RM.ToString();
			if (Down.Clicked && RM > 0) { RM--; Down.Clicked = false; }
			if (Up.Clicked && RM < RMmax) { RM++; Up.Clicked = false; }
			// Gai's order: the brick works' goods, then the glass works', then coal and food, which
			// either works takes (works 1 brick, 2 glass, 0 either).
			if (Clay > 0) Route("cla", "clay", Clay, 1);
			else if (Brick > 0) Route("bri", "brick", Brick, 1);
			else if (Sand > 0) Route("san", "quartz sand", Sand, 2);
			else if (Water > 0) Route("wat", "water", Water, 2);
			else if (Glass > 0) Route("gla", "glass", Glass, 2);
			else if (Tree > 0) Route("woo", "wood", Tree, 2);
			else if (Coal > 0) Route("coa", "charcoal", Coal, 0);
			else if (Mush > 0) Route("foo", "food", Mush, 0);
			else End();
		}
	}

	/// <summary>
	/// Shows the good and its works and, once a works is chosen ("IBPSwitch"), gives the chosen
	/// amount there.
	/// </summary>
	private void Route(string good, string sprite, int amount, int works)
	{
		BrickBox.enabled = BrickPanel.enabled = works != 2;
		GlassBox.enabled = GlassPanel.enabled = works != 1;
		Cover.enabled = true;
		RawMaterialSprite.spriteName = sprite;
		if (!RMActive)
		{
			RMmax = amount;
			RM = amount;
			RMActive = true;
		}
		int Switch = PlayerPrefs.GetInt("IBPSwitch");
		if (Switch != 0)
		{
			if (works == 0 || Switch == works)
			{
				CP.Command = "gai:" + (Switch == 1 ? "brw" : "glw") + ":" + good + ":" + RM;
				StartCoroutine(CP.Process());
			}
			PlayerPrefs.SetInt("IBPSwitch", 0);
			RMActive = false;
			StartCoroutine(Delay(1));
		}
	}

	/// <summary>
	/// All is given. If Gai waits in its construction step, the construction ends and Gai goes on.
	/// </summary>
	private void End()
	{
		ActiveUP = false;
		PlayerPrefs.SetInt("ImmediateCard", 0);
		BrickBox.enabled = BrickPanel.enabled = false;
		GlassBox.enabled = GlassPanel.enabled = false;
		Cover.enabled = false;
		Status.DeActivate();
		if (PlayerPrefs.GetInt("Construction") == 1)
		{
			PlayerPrefs.SetInt("Construction", 0);
			gai.ActiveUP = true;
		}
	}

	// Waits for CommandProcessing to take the amount off before routing the next.
	private IEnumerator Delay(int time)
	{
		ActiveUP = false;
		yield return new WaitForSeconds(time);
		ActiveUP = true;
	}
}
