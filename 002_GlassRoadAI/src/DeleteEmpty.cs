using UnityEngine;
using System.Collections;


//Deleting a card from the deck 
public class DeleteEmpty : MonoBehaviour {
	
	GameMotor GM;
	public int Functions; 	//~EN: Determines the number of card functions that we want to remove.
	
	
	public bool Poor;		//~En: Activated when we make sure that they lack resources
	public bool Canceled;
	ViewSelect VSelect;
	BoxCollider Cover2;
	CommandProcessing CP;
	bool Done;
	
	UITextList textListSmall;
	UITextListLarge textListLarge;
	
	int ID;
	// Use this for initialization
	void Start () {
		Done = true;
		textListSmall = GameObject.Find("ChatArea").GetComponent<UITextList>();
		textListLarge = GameObject.Find("LargeLogWindow").GetComponent<UITextListLarge>();
		GM = GameObject.Find("GameMOTOR").GetComponent<GameMotor>();
		VSelect = GameObject.Find("ViewSelect").GetComponent<ViewSelect>();
		Cover2 = GameObject.Find("Cover2").GetComponent<BoxCollider>();
		CP = GameObject.Find("CommandProcessing").GetComponent<CommandProcessing>();
		ID = GM.CurrentPlayer;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	//This part fold the card after the processing
		if(Done){
		// These three card types are checked against 6 minus Functions instead of 5. For example,
		// with Functions 2 they fold at 4 children and other cards fold at 3.
		if(this.gameObject.transform.name.StartsWith("FeudalLord")
		|| this.gameObject.transform.name.StartsWith("Supplier")
		|| this.gameObject.transform.name.StartsWith("FuelCollector")){
		if(this.gameObject.transform.childCount == 6 - Functions || Poor ||Canceled){
			GM.TurnOnOffProcessCards(false);
			StartCoroutine(Fold());
		
		}
		}else{
		if(this.gameObject.transform.childCount == 5 - Functions || Poor ||Canceled){
			GM.TurnOnOffProcessCards(false);
			StartCoroutine(Fold());
	}
		}
		
		
		}
	
 }
			public IEnumerator Fold() {
			// Done is cleared first so Update does not start Fold again on every frame while it
			// waits.
			Done=false;
			
				if(Poor){
				textListSmall.Add ("[FF0000]"+"["+PlayerPrefs.GetString("Player"+ID+"Name")+"]"+": not enough material!"+"[-]");
				textListLarge.Add ("[FF0000]"+"["+PlayerPrefs.GetString("Player"+ID+"Name")+"]"+": not enough material!"+"[-]");
				yield return new WaitForSeconds(2f);}
			CP.Command = "dis";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2f);
			// Poor and Canceled are cleared before Done is set again, so Update does not fold
			// again from stale flags.
			Canceled=false;
			Poor=false;
			Done = true;
				

	}
}
