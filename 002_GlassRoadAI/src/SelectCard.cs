/*
 * Lets the player pick or unpick specialist cards, up to a limit, into the current player's card
 * list. Clicking is ignored if the card has a child whose name starts with Denied. Selecting fills
 * the first free slot in the shared SelectedCards, counts it, and adds a small copy to the list
 * grid. Unselecting removes that copy, resets the list's scroll, and frees the slot.
 */
using UnityEngine;

public class SelectCard : MonoBehaviour {
	
	private ViewSelect View;
	public bool deniedCard = false;
	private UISprite Button;
	public bool Selected;
	public UIAtlas Mini;
	private SelectedCards SC;
	
	private ReadyButton Ready;
	private GameMotor GM;
	
	int Number;
	// Use this for initialization
	void Start () {
		GM = GameObject.Find("GameMOTOR").GetComponent<GameMotor>();
		Ready = GameObject.Find("ButtonReady").GetComponent<ReadyButton>();
		Button = GetComponent<UISprite>();
		SC = transform.parent.gameObject.GetComponent<SelectedCards>();
		View = GameObject.Find("ViewSelect").GetComponent<ViewSelect>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick(){
		PlayAudio.PlaySound("tap_sound");
		bool selectable = true;
		foreach(Transform child in gameObject.transform){
			if(child.name.StartsWith("Denied")){
				selectable = false;
			}
		}
		// In one-player mode the limit comes from the building period; otherwise it is 5.
		if(GM.OnePlayerMode == true)
			Number  = SC.NumberOfCards[SC.BuildingPeriod];
		else 
			Number = 5;	
		if(selectable){
			GameObject cardList = GameObject.Find("CardList"+GM.CurrentPlayer+"Grid");
			UIGrid cardListGrid = cardList.GetComponent<UIGrid>();
			if(Selected == false)
			{
				print (gameObject.name);

				if(SC.Counter < Number){
					Button.color = Color.gray;

					Selected = true;
					// Slots are numbered from 1 to Number, and "None" marks a free slot.
					for(int i = 1;i<=Number;i++)
					{
						if(SC.Cards[i] == "None")
						{
							SC.Cards[i] = gameObject.name;
							SC.Counter = SC.Counter + 1;
							break;
						}
					}
					
					// The copy goes 100 units lower for each card already selected. With Counter 3
					// the position is -200.
					int position = 0-100*(SC.Counter-1);
					GameObject go =  NGUITools.AddChild(cardListGrid.gameObject, (GameObject)Instantiate(Resources.Load("Specialists/"+gameObject.name))); // instantiate your object 
					// Instantiate names its copy with a (Clone) suffix. These Finds remove
					// leftover objects carrying that suffix, since AddChild places its own copy
					// under the grid.
					Destroy(GameObject.Find(gameObject.name+"(Clone)"));
					Destroy(GameObject.Find(go.name+"(Clone)"));
					foreach (Transform child in go.transform){
						Destroy(child.gameObject);
					}
					go.name = gameObject.name;
					OriginalCardName oname = go.GetComponent<OriginalCardName>();
					oname.OriginalName = gameObject.name;
					UISprite btn = go.GetComponent<UISprite>();
					btn.color = Color.white;
					string spritename = btn.spriteName;
					Debug.Log(spritename+"  1");
					oname.OriginalSpriteName = spritename;
					btn.atlas = Mini;
					// The copy loses its SelectCard, so clicking it in the list does not run this
					// handler. Its sprite name is set again after the atlas change.
					Destroy(go.GetComponent<SelectCard>());
					btn.spriteName = spritename;
					go.transform.localScale = new Vector3(0.8f,0.4f,0f);
					go.transform.localPosition = new Vector3(-2f,position,-1f);
				}
				
			}
			else
			{
				
				for(int i =0;i<cardList.transform.childCount;i++){
					Debug.Log("i:"+i+" Name:"+cardList.transform.GetChild(i).name);
					if(cardList.transform.GetChild(i).name == gameObject.name){
						Debug.Log("1.");
						Transform Parent = cardList.transform.parent;
						UIPanel parentPanel = Parent.GetComponent<UIPanel>();
						// Resets the list panel to the top: position y 435 with a zero clip
						// offset, the same values ScrollViewSize uses as its top.
						Parent.localPosition = new Vector3(0,435,0);
						parentPanel.clipOffset = new Vector2(0,0);
						NGUITools.Destroy(cardList.transform.GetChild(i).gameObject);
						cardListGrid.Reposition();
					}
				}
				Button.color = Color.white;
				Selected = false;
				// Every slot holding this card's name is freed, and Counter drops once for each
				// match.
				for(int i =1;i<=Number;i++)
				{
					Debug.Log("2. "+i);
					if(SC.Cards[i] == gameObject.name)
					{
						SC.Cards[i]  = "None";
						SC.Counter = SC.Counter - 1;
					}
				}
			}
		}
	}
}
