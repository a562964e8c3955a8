/*
 * Shows an enlarged copy of a specialist card or a building card over the board, and also drives
 * the info, bottom and question pop-ups. PopUpSwitcher fills in OCN, or BOCN, cardtype and
 * ListItem, then sets switcher and calls Pop. Pop toggles: with switcher 0 it opens or closes a
 * specialist copy tracked by CardON, and with switcher 1 a building copy tracked by BCardON.
 * Setting PP instead makes Update call Pop on the next frame, but only when the current player is
 * human. While a building is open, the panel's specialist card is hidden and its OCN is kept in
 * oldOCN; closing the building brings both back and resets switcher to 0.
 */
using System.Collections;
using UnityEngine;

public class PopUp : MonoBehaviour {
	/// <summary>
	/// 0 shows the specialist card named by OCN, and 1 shows the building named by BOCN.
	/// </summary>
	public int switcher;
	public GameMotor Motor;
	public ViewSelect VS;

    private BoxCollider pCollider;

    public GameObject Special;
    public GameObject Building;
    public GameObject Info;
	public GameObject Question;
	public GameObject BInfo;

	public float duration;

	public string Label;
	public string Content;

	public string Button1;
	public string Button2;

	public Vector3 LargeScale;
	public Vector3 SmallScale;

	public UISprite SpecialSprite;
	public UISprite BuildingSprite;

	/// <summary>
	/// 1 while a specialist copy is shown, and BCardON is the same for a building copy; Pop opens
	/// the copy on 0 and closes it on 1.
	/// </summary>
	public int CardON;
	public int BCardON;

	public string SpriteName;
	public string Atlas;

	public bool PP = false;
    public StatusBar Status;
	public bool SelectPeriod;
	public bool ListItem;

    private GameObject SCPU;

	public OriginalCardName OCN;
	public OriginalCardName oldOCN;

	/// <summary>
	/// Resource name of the building to show. It is set to null when a building closes, and Pop's
	/// building branch runs only when it is not null.
	/// </summary>
	public string BOCN;

    private GameObject Card;
    private GameObject BCard;
	private GameObject Use;
	private GameObject Back;

	private Transform Panel;

	public ViewSelect View;
	/// <summary>
	/// Folder prefix of the building resource, loaded as "{cardtype}s/{BOCN}"; PopUpSwitcher sets
	/// it from the card's tag.
	/// </summary>
	public string cardtype;

	public BoxCollider Cover3;
	public BoxCollider Cover2;

	public GameObject VerifyPanel;

	public UILabel InfoTitle;
	public GameObject InfoContent;
	public BoxCollider InfoPanel;

	public UILabel QuestionTitle;
	public UILabel QuestionContent;
	public UILabel QuestionButton1;
	public UILabel QuestionButton2;

	public UIAtlas SpecialistCard;
	public UIAtlas BonusBuilding;
	public UIAtlas ProcessingBuilding;
	public UIAtlas ImmediateBuilding;

    // Use this for initialization
    void Start () {
        pCollider = GameObject.Find("PopUpCover").GetComponent<BoxCollider>();

		Use = GameObject.Find ("Use!");
		Back = GameObject.Find ("BackProc");

        // These flags are reset every time the scene starts.
        PlayerPrefs.SetInt("PopUp", 0);
        PlayerPrefs.SetInt("Question", -1);
		PlayerPrefs.SetInt ("ProcessingActive", 0);

		SCPU = GameObject.Find("SpecialCardPopUp");
		PP = false;

		Panel = GameObject.Find ("PopUpPanel").transform;
    }
	
	// Update is called once per frame
	void Update () {
		// The current player's "Player{n}IsDroid" flag decides whether Pop runs. PP is cleared
		// either way, so a request made on an AI turn is dropped and is not shown later.
		if (PP) {
				if (PlayerPrefs.GetInt ("Player" + Motor.CurrentPlayer + "IsDroid") == 0) {
					Pop ();
					}
				PP = false;
			}	
		}

	void OnClick()
	{
	}

	public void Pop()
	{
		if (switcher == 0) {
			if (CardON == 0) {

				PlayAudio.PlaySound ("Blop");
					Debug.Log("aaasdasdasd");
				View.Slider.value = 0;
				pCollider.enabled = true;
				// Instantiate names its copy "X(Clone)", and NGUITools.AddChild copies that again
				// as "X(Clone)(Clone)" under the pop-up's parent. The next line removes the first
				// copy by its name.
				Card = NGUITools.AddChild (SCPU.transform.parent.gameObject, (GameObject)Instantiate (Resources.Load ("Specialists/" + OCN.OriginalName)));
				Destroy (GameObject.Find (OCN.OriginalName+"(Clone)"));
				Card.transform.position = SCPU.transform.position;
				Card.transform.localScale = new Vector3 (1.3f, 1.3f, 0f);

				// Only the child named "Label" is kept; all other children are removed from the
				// shown copy.
				foreach (Transform child in Card.transform) {
					if (child.transform.name != "Label") {
						Destroy (child.gameObject);
					}
				}
                if (SelectPeriod)
                {
                    VerifyPanel.SetActive(true);
                }
                // Removing the collider and disabling SelectCard stops the copy from being clicked
                // as a card itself.
                BoxCollider col = Card.GetComponent<BoxCollider>();
                Destroy(col);


                SelectCard sc = Card.GetComponent<SelectCard>();
                sc.enabled = false;


                if (SelectPeriod && !Motor.TwoPlayerMode) {
					ReadyButton RB = GameObject.Find ("SelectCardReady").GetComponent<ReadyButton> ();
					// In one-player mode with more than two cards to pick, the choice goes on at
					// once through the Ready button, and Cover2 blocks other input. Otherwise the
					// Ready button is switched on for this card.
					if (Motor.OnePlayerMode && Motor.OnePlayerCardNumber > 2) {

						Cover2.enabled = true;
                        RB.RBstatus = true;
                        StartCoroutine(RB.ReadyFunction());
					} else {
                            Debug.Log("F1");
                        RB.ChangeButton (true,this.gameObject.name);
					}
				}
				CardON = 1;

			} else {

                pCollider.enabled = false;

                Card.transform.localScale = new Vector3(0f, 0f, 0f);
				VerifyPanel.SetActive (false);
				Debug.Log (OCN.OriginalName+"(Clone)(Clone)");
					Destroy (GameObject.Find(OCN.OriginalName+"(Clone)"));
					Destroy (GameObject.Find(OCN.OriginalName+"(Clone)(Clone)"));
				ReadyButton RB = GameObject.Find ("SelectCardReady").GetComponent<ReadyButton> ();
				  // After Ready has been pressed, the button is left as it is. In one-player mode
				  // it is switched off only when exactly two cards are to be picked.
				  if (SelectPeriod && RB.pressed == false) {
						if (Motor.OnePlayerMode) {
							if (Motor.OnePlayerCardNumber == 2) { 
							RB.ChangeButton (false,this.gameObject.name);
							}	
						}
						else {
                            Debug.Log("F2");
                            RB.ChangeButton (false,this.gameObject.name);
						}
					}
                    
					Destroy (Card);
					CardON = 0;
				}
		}
		if (switcher == 1 && BOCN != null) {

			if (BCardON == 0) {
					PlayAudio.PlaySound ("Blop");

				pCollider.enabled = true;		

					Debug.Log("" +cardtype+"s/" + BOCN);
				BCard = NGUITools.AddChild (SCPU.transform.parent.gameObject, (GameObject)Instantiate (Resources.Load (cardtype+"s/" + BOCN)));

                    BCard.transform.position = SCPU.transform.position;
				BCard.transform.localScale = new Vector3 (2f, 2f, 0f);

				// This is the AddChild copy, found by its doubled suffix; LargeContents grows its
				// children after a short wait.
				Transform cardClone = GameObject.Find(BOCN + "(Clone)(Clone)").transform;

				StartCoroutine(LargeContents(cardClone));
				BCardON = 1;

  				Destroy (GameObject.Find (BOCN+"(Clone)"));                

					int Construction = PlayerPrefs.GetInt ("Construction");

					// Cards from a list also show the Use! and BackProc buttons.
					if(ListItem){
						Use.transform.localScale=new Vector3(1f,1f,0f);
						Back.transform.localScale=new Vector3(1f,1f,0f);
					} 
					ListItem = false;

					// Hides the specialist card in the panel and saves its OCN, so that closing
					// the building can restore both.
					foreach(Transform child in Panel){
						if(child.gameObject.tag == "SpecialistCard"){
							child.transform.localScale = new Vector3(0f,0f,0f);
							oldOCN = OCN;
						}
					}
			} else {
					// When the slider is in this band (for example 0.35) and a construction is
					// under way, the "ChooseBuilding" status is shown again after the card closes.
					if(VS.Slider.value > 0.29f && VS.Slider.value < 0.4f && PlayerPrefs.GetInt("Construction") == 1){
						StartCoroutine(Status.Activate("ChooseBuilding",string.Empty,0));
					}
				pCollider.enabled = false;
				BCard.transform.localScale = new Vector3(0f, 0f, 0f);

				Destroy(BCard);
				Destroy(GameObject.Find(BCard.name));
				Destroy (GameObject.Find(BOCN+"(Clone)(Clone)").transform);
				Destroy (GameObject.Find(BOCN+"(Clone)"));
				Use.transform.localScale=new Vector3(0f,0f,0f);
				Back.transform.localScale=new Vector3(0f,0f,0f);
					BCardON = 0;
					BOCN = null;

					foreach(Transform child in Panel){
						if(child.gameObject.tag == "SpecialistCard"){
							Debug.Log("child SpecialistCard");
							// While "ProcessingActive" is 1, the specialist card stays hidden.
							if(PlayerPrefs.GetInt("ProcessingActive") == 0){
								child.transform.localScale = new Vector3(1.3f,1.3f,0f);	
							}
							OCN = oldOCN;
							switcher = 0;
						}
					}
		}
		}
	}

	public void InfoPopUp(string Title, GameObject Content){
		PlayAudio.PlaySound ("papyrus");
		Debug.Log("INFO POPUP");
		InfoPanel.enabled = true;
		InfoTitle.text = Title;
		InfoContent = Content;
		InfoContent.SetActive(true);
		TweenScale.Begin(Info,duration,LargeScale);
	}

	public void InfoPopUpString(string Title, string Content){
		PlayAudio.PlaySound ("papyrus");
		Debug.Log("INFO POPUP");
		InfoPanel.enabled = true;
		InfoTitle.text = Title;
		InfoContent.GetComponent<UILabel>().text = Content;
		InfoContent.SetActive(true);
		TweenScale.Begin(Info,duration,LargeScale);
	}

	public IEnumerator BottomInfo(string text){
		Debug.Log(text);
		UILabel Content = GameObject.Find("BottomContent").GetComponent<UILabel>();
		Content.text = text;
		TweenScale.Begin(BInfo,duration,LargeScale);
		yield return new WaitForSeconds(3f);
		TweenScale.Begin(BInfo,duration,SmallScale);
	}

	public void QuestionPopUp(string Title, string Content, string Button1, string Button2)
	{
		QuestionTitle.text = Title;
		QuestionContent.text = Content;
		QuestionButton1.text = Button1;
		QuestionButton2.text = Button2;
		TweenScale.Begin(Question,duration,LargeScale);
		// A timeScale of 0 stops scaled time, so coroutines that use WaitForSeconds, such as
		// BottomInfo, stall until the time scale is raised again.
		Time.timeScale = 0f;
	}

	/// <summary>
	/// After a 0.03 s wait, sets each child of the copy to unit scale.
	/// </summary>
	IEnumerator LargeContents(Transform parent){
		yield return new WaitForSeconds (0.03f);
		if(parent.childCount != 0){
			foreach(Transform child in parent){
				child.localScale = new Vector3(1f,1f,0f);
			}
		}

	}
}
