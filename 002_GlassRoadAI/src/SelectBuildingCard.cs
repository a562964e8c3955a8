/*
 * Drives one building card in a UI grid and its purchase. Start finds shared scene objects by name
 * and hides the brick and glass switchers, their colliders and the cover. A click hands this card
 * to the buy handler and opens the status bar, but only when the Construction preference is 1 and
 * the DeletePrivateOffer preference is 0. Activate checks the current player's stocks; on success
 * it sets Selected, which the next Update turns into one Pay.pay call. BCard removes the card and
 * records the chosen building, and Delete removes a private offer card.
 */
using UnityEngine;
using System.Collections;

public class SelectBuildingCard : MonoBehaviour {
	private Pay Pay;
	private PlayerRawMaterials
		PRM;
	private UIGrid Grid;
	
	private CommandProcessing
		CP;
	private UISlider View;
		private bool
			StatusActive;
	private StatusBar
		Status;
	
	private LandScapeManager LSM;
	private UILabel DeductAmountLabel;
	private UISprite DeductMaterialSprite;
	private UIPanel BrickPanel;
	private UIPanel GlassPanel;
	private BoxCollider BrickBox;
	private BoxCollider GlassBox;
	private BoxCollider CPanel;
	private int ID;
	public int Switch;
	private bool
		EnoughMush;
	private bool
		EnoughCoal;
		private PopUp
			Pop;
	private UITextList
			textList
				;
	private UITextListLarge
			textListLarge
				;
	
	private GameMotor GM;
	
	public bool ForestGlassworks;
	public bool GlassmakersColony;
	public bool BrotherhoodOfTheMasons;
	public bool
		Selected;
	private string
		buildingName;
	private string
		buildingTag;
	
	/// <summary>
	/// Cost of this card for each material. Activate compares these with the player's stocks, and
	/// Update copies them into Pay.
	/// </summary>
	public int Glass;
	public int Sand;
	public int Mush;
	public int Coal;
	public int Water;
	public int Tree;
	
	public int Brick;
	public int Clay;
	
	public bool Pond;
	public bool
		Pit;
	public bool
		Grove;
	
	public int Score;
		private BuyBuilding Buy;
		void Start () {
				// Every lookup uses an exact scene object name. If any of these objects is
				// renamed, Find returns null and the GetComponent call on it throws, which stops
				// Start.
				GM = GameObject.Find("GameMOTOR").GetComponent<GameMotor>();
				Buy = GameObject.Find("Buy!").GetComponent<BuyBuilding>();
				PRM = GameObject.Find("PlayerRawMaterialManager").GetComponent<PlayerRawMaterials>();
				CP = GameObject.Find("CommandProcessing").GetComponent<CommandProcessing>();
				View = GameObject.Find("ViewSlider").GetComponent<UISlider>();
				BrickBox = GameObject.Find("BrickSwitcher").transform.GetComponentInChildren<BoxCollider> ();
				GlassBox = GameObject.Find("GlassSwitcher").transform.GetComponentInChildren<BoxCollider> ();
				BrickPanel = GameObject.Find("BrickSwitcher").GetComponent<UIPanel>();
				GlassPanel = GameObject.Find("GlassSwitcher").GetComponent<UIPanel>();
				CPanel = GameObject.Find("Cover").GetComponent<BoxCollider>();
				LSM = GameObject.Find("LandScapeManager").GetComponent<LandScapeManager>();
				DeductMaterialSprite = GameObject.Find("DeductMaterialSprite").GetComponent<UISprite>();
				Status = GameObject.Find("StatusBar").GetComponent<StatusBar>();
				DeductAmountLabel = GameObject.Find("DeductAmount").GetComponent<UILabel>();
				Pop = GameObject.Find("PopUpManager").GetComponent<PopUp>();
				DPO = GameObject.Find("DeletePrivate").GetComponent<DeletePrivateOffer>();
				this.Pay = GameObject.Find("Pay").GetComponent<Pay>();
				textList = GameObject.Find("ChatArea").GetComponent<UITextList>();
				textListLarge = GameObject.Find("LargeLogWindow").GetComponent<UITextListLarge>();
				// The card's parent must carry the UIGrid, because BCard and Delete reposition it
				// after removing this card.
				Grid = transform.parent.gameObject.GetComponent<UIGrid>();
				BrickBox.enabled = false;
				GlassBox.enabled = false;
				GlassPanel.enabled = false;
				BrickPanel.enabled = false;
				CPanel.enabled = false;
		StatusActive = false;
		Selected = false;
		PlayerPrefs.SetInt("IBPSwitch",0);
	}

		private DeletePrivateOffer DPO;
	IEnumerator OnClick(){
		yield return new WaitForSeconds(0.01f);
		if(PlayerPrefs.GetInt("Construction")==1 && PlayerPrefs.GetInt("DeletePrivateOffer")==0)
			{
				Buy.SBC = this;
				StartCoroutine(Status.Activate("BuyBuilding", string.Empty,0));
			}
	}
	// Update is called once per frame
	void Update () {
		
		// Selected is a one-shot flag set by Activate. Clearing it after pay makes each successful
		// Activate charge once.
		if (Selected == true)
		{
			this.Pay.Glass = this.Glass;
			this.Pay.Brick = this.Brick;
			this.Pay.Clay = this.Clay;
			this.Pay.Glass = this.Glass;
			this.Pay.Sand = this.Sand;
			this.Pay.Mush = this.Mush;
			this.Pay.Coal = this.Coal;
			this.Pay.Water = this.Water;
			this.Pay.Tree = this.Tree;
			this.Pay.Done = false;
			this.Pay.SBC = this;
			Debug.Log("SBC");
			
			this.Pay.pay();
			Selected = false;
		}
	}
	public void Activate()
	{
		Debug.Log("ACTIVATE1");
		int construction = PlayerPrefs.GetInt("Construction");
		// The player index comes from the CurrentPlayer preference here, while BCard uses
		// GM.CurrentPlayer; both index the per-player arrays in PRM.
		ID = PlayerPrefs.GetInt("CurrentPlayer");
		
		if(construction==1)
		{
			Debug.Log("ACTIVATE3");
			// The checks are nested: brick, then mush, then coal with mush, then the rest. A
			// failure at any level starts Warning, and nothing is charged.
			if(Brick <= this.PRM.BrickValue[ID]){
				
				// Mush and coal pass if the B or the G stock covers both, as Pay takes them from one.
				if(Mush <= this.PRM.BMushValue[ID] ||Mush <= this.PRM.GMushValue[ID]){
					
					// && binds tighter than ||, so both coal and mush must fit within the same
					// stock. For example, with Mush 2 and Coal 1, B stock mush 3 coal 0 and G
					// stock mush 1 coal 5, both sides fail and Warning runs.
					if(Coal <= this.PRM.BCoalValue[ID] && Mush <= this.PRM.BMushValue[ID] ||Coal <= this.PRM.GCoalValue[ID] && Mush <= this.PRM.GMushValue[ID]){
						
						if(Clay<=PRM.ClayValue[ID] && Glass<=PRM.GlassValue[ID] && Sand <= PRM.SandValue[ID] && Water <= PRM.WaterValue[ID] && Tree <= PRM.TreeValue[ID])
						{
							
							
							Debug.Log ("SELECT");
							Selected = true;
						}
						
						else{
							StartCoroutine(Warning());						
						}
					}
					else{
						StartCoroutine(Warning());						
					}
				}
				else{
					StartCoroutine(Warning());
				}
			}
			else{
				StartCoroutine(Warning());
			}
		}
		else{
			// The square-bracket codes are NGUI colour tags, with [-] ending the red. The chat
			// line gets two leading newlines; the large log line does not.
			textList.Add("\n\n"+PlayerPrefs.GetString("Player"+ID+"Name")+":[FF0000]You don't have permission to construction![-]");
			textListLarge.Add(PlayerPrefs.GetString("Player"+ID+"Name")+":[FF0000]You don't have permission to construction![-]");
		}
	}
	/// <summary>
	/// Places the selected building. The card is removed at once, the view slider moves after about
	/// a second, and the landscape and preference work follows three seconds later.
	/// </summary>
	public IEnumerator BCard()
	{
		Debug.Log("BCARD");
		
		ID = GM.CurrentPlayer;
		
		// Cover3 is left enabled when this coroutine ends; Cover2 is turned off again at the end.
		BoxCollider Cover3 = GameObject.Find("Cover3").GetComponent<BoxCollider>();
		Cover3.enabled = true;
		
		BoxCollider Cover2 = GameObject.Find("Cover2").GetComponent<BoxCollider>();
		Cover2.enabled = true;
		
		// The name and tag are cached before the object is destroyed, because the preferences and
		// PRM assignments below still need them.
		buildingName = gameObject.name;
		buildingTag = gameObject.tag;
		NGUITools.Destroy(gameObject);
		Grid.Reposition();
		yield return new WaitForEndOfFrame();
		yield return new WaitForSeconds(1f);
		View.value = 0.6f;
		Debug.Log ("KK");
		yield return new WaitForSeconds(3f);
		
		Debug.Log("Player"+ID+"LandScape");
		// The landscape object must have the small view at child path 0/0/0 and the large view at
		// child 1/0, or GetChild throws. Any tile whose tag contains Pond, Pit or Grove has its
		// first child shown.
		Transform LandScapeSmall = GameObject.Find("Player"+ID+"LandScape").transform.GetChild(0).GetChild(0).GetChild(0);
		Transform LandScapeLarge = GameObject.Find("Player"+ID+"LandScape").transform.GetChild(1).GetChild(0);
		foreach(Transform child in LandScapeSmall){
			if(child.transform.tag.Contains("Pond") || child.transform.tag.Contains("Pit") || child.transform.tag.Contains("Grove")){
				child.GetChild(0).gameObject.SetActive(true);
			}
		}
		foreach(Transform child in LandScapeLarge){
			if(child.transform.tag.Contains("Pond") || child.transform.tag.Contains("Pit") || child.transform.tag.Contains("Grove")){
				child.GetChild(0).gameObject.SetActive(true);
			}
		}
		
		
		// StartBuilding is 1, 2 or 3 for the first flag found true in this order, and 0 when none
		// is set.
		if (ForestGlassworks == true) {
			PlayerPrefs.SetInt ("StartBuilding", 1);
		}
		else if (GlassmakersColony == true) {
			PlayerPrefs.SetInt ("StartBuilding", 2);
		}
		else if (BrotherhoodOfTheMasons == true) {
			PlayerPrefs.SetInt ("StartBuilding", 3);
		}
		else {
			PlayerPrefs.SetInt ("StartBuilding", 0);
		
		}
		PlayerPrefs.SetString ("SelectedBuildingTag", buildingTag);
		PlayerPrefs.SetString ("SelectedBuildingName", buildingName);
		PlayerPrefs.SetInt ("IsSelected", 1);
		
		
		GM.TurnOnOffProcessCards(true);
		
		BrickBox.enabled = false;
		GlassBox.enabled = false;
		GlassPanel.enabled = false;
		BrickPanel.enabled = false;
		CPanel.enabled = false;
		
				Status.DeActivate();
		StatusActive = false;
		
		Grid.Reposition();
		
		
		
		// These are separate ifs, so a card with several flags set is recorded in each matching
		// PRM array.
		if (ForestGlassworks == true) {
			PRM.Glassworks[ID] = buildingName;
		}
		if (GlassmakersColony == true) {
			this.PRM.Glassmakers[ID] = buildingName;
		}
		if (BrotherhoodOfTheMasons == true) {
			this.PRM.Brotherhood[ID] = buildingName;
		}

		
		// The popup flag is raised only for players whose IsDroid preference is 0.
		if (PlayerPrefs.GetInt ("Player" + ID + "IsDroid") == 0) {
			Pop.PP = true;
		}
		
		Cover2.enabled = false;
		Debug.Log("LL");
		// Only this component is destroyed here; the card's GameObject was already passed to
		// NGUITools.Destroy above.
		Destroy (this);
		
	}

	
	public void Delete()
	{	
		ID = PlayerPrefs.GetInt("CurrentPlayer");
		// The count rises on every delete. Only the call that makes it exactly 2 strips the delete
		// buttons, so a third delete does nothing extra.
		PlayerPrefs.SetInt("DeletedPrivateOffer",PlayerPrefs.GetInt("DeletedPrivateOffer")+1);

		if(PlayerPrefs.GetInt("DeletedPrivateOffer")==2){
			DeleteXButtons();
		}
		BrickBox.enabled = false;
		GlassBox.enabled = false;
		GlassPanel.enabled = false;
		BrickPanel.enabled = false;
		CPanel.enabled = false;
		StatusActive = false;
		NGUITools.Destroy(gameObject);
		Grid.Reposition();
		Pop.PP = true;
		Destroy(this);

	}

	/// <summary>
	/// Removes every child whose name starts with Delete from each offer under the current player's
	/// Process, Immediate and Bonus containers, then closes the status bar.
	/// </summary>
	void DeleteXButtons(){
		Transform Process = GameObject.Find("P"+ID+"_Private_Process").transform;
		Transform Immediate = GameObject.Find("P"+ID+"_Private_Immediate").transform;
		Transform Bonus = GameObject.Find("P"+ID+"_Private_Bonus").transform;
		
		print("PPPPPPPPPPPPP11111");
		
		foreach(Transform offer in Process){
			foreach(Transform child in offer){
				print(child.name);
				if(child.name.StartsWith("Delete")){
					// Destroy takes effect at the end of the frame, so removing children inside
					// the foreach does not disturb the loop.
					Destroy(child.gameObject);
					print("Deeelete");
				}
			}
		}
		foreach(Transform offer in Immediate){
			foreach(Transform child in offer){
				if(child.name.StartsWith("Delete")){
					Destroy(child.gameObject);
				}
			}
		}
		foreach(Transform offer in Bonus){
			foreach(Transform child in offer){
				if(child.name.StartsWith("Delete")){
					Destroy(child.gameObject);
				}
			}
		}
		Status.DeActivate();

	}
	/// <summary>
	/// Shows both switcher panels with their first child's sprite tinted red for one second, then
	/// hides them and sets the tint back to white.
	/// </summary>
	IEnumerator Warning(){
		
		
		BrickPanel.enabled = true;
		GlassPanel.enabled = true;
		UISprite BrickSprite = BrickPanel.transform.GetChild(0).GetComponent<UISprite>();
		UISprite GlassSprite = GlassPanel.transform.GetChild(0).GetComponent<UISprite>();
		BrickSprite.color = Color.red;
		GlassSprite.color = Color.red;
		yield return new WaitForSeconds(1f);
		BrickPanel.enabled = false;
		GlassPanel.enabled = false;
		BrickSprite.color = Color.white;
		GlassSprite.color = Color.white;
	}

}
