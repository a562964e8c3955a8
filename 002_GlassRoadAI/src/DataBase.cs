/*
 * Copies the names of up to five cards from each of three deck transforms into string arrays,
 * filling unused slots with "null", then passes the current player to PlayerUpdate.refAI. AIGears
 * is switched on before the copy. Each array must hold at least five entries, because indices 0–4
 * are always written.
 */
using UnityEngine;

public class DataBase : MonoBehaviour {
	
	
	//Scr's :)
	public PlayerRawMaterials PRM;
	public PlayerUpdate playerUpdate;
	public GameMotor GM;
	
	public GameObject AIGears;
	// ALLLL DECKS :]]
	public Transform BonusCardsObject;
	public Transform ProcessingCardsObject;
	public Transform ImmediateCardsObject;
	
	//ARRAYS
	public string[] BonusCards;
	public string[] ProcessingCards;
	public string[] ImmedaiteCards;
	
	TestAI TA;
	// Use this for initialization
	void Start () {
		TA = GameObject.Find("TestAI").GetComponent<TestAI>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	//Main Function
	public void PlayerUpdate(string callername){
		
		print (callername);
		print ("[[[["+GM.CurrentPlayer+"]]]]");
		print ("AIGEARS TRUE "+Time.time);
		AIGears.SetActive (true);
		
		//Setting BonusCards
		for (int i = 0; i < 5; i++) {
			// Example: with 3 children, slots 0–2 get their names and slots 3–4 get "null".
			// Children past the fifth are ignored.
			if(i < BonusCardsObject.childCount)
			BonusCards[i] = BonusCardsObject.GetChild(i).transform.name;
			else
			BonusCards[i] = "null";
		
		}
		
		//Setting ProcessingCards
		for (int i = 0; i < 5; i++) {
			if(i < ProcessingCardsObject.childCount)
			ProcessingCards[i] = ProcessingCardsObject.GetChild(i).transform.name;
			else
			ProcessingCards[i] = "null";
			
		}
		
		//Setting ImmadiateCards
		for (int i = 0; i < 5; i++) {
			if(i < ImmediateCardsObject.childCount)
			ImmedaiteCards[i] = ImmediateCardsObject.GetChild(i).transform.name;
			else
			ImmedaiteCards[i] = "null";
			
		}
		
		// This call comes after all three arrays are filled, so refAI reads this call's copy.
		playerUpdate.refAI(GM.CurrentPlayer);
	}
}
