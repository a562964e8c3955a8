/*
 * Holds the card choices shared by the SelectCard buttons and shows how many picks remain. Slots
 * run from index 1, so Cards and Blacklist need a length of at least the limit plus one.
 */
using UnityEngine;

public class SelectedCards : MonoBehaviour {
	public string[] Cards;
	public int Counter;
	public UILabel CounterLabel;
	public UISprite ReadyButton;
	public BoxCollider ReadyCollider;
	public GameMotor GM;
	ViewSelect View;
	
	public int BuildingPeriod = 1;
	public int[] NumberOfCards;
	
	public string[] Blacklist;
	// Use this for initialization
	void Start () {
		View = GameObject.Find("ViewSelect").GetComponent<ViewSelect>();
		if(GM.OnePlayerMode == true){
			// In one-player mode the limit for the current building period sets the label and the
			// slots to clear; otherwise the limit is 5.
			CounterLabel.text = NumberOfCards[BuildingPeriod].ToString();
			for(int i =1;i<=NumberOfCards[BuildingPeriod];i++)
			{
				Cards[i] = "None";
				Blacklist[i] = "None";
			}
		}
		else{
			CounterLabel.text = "5";
			for(int i =1;i<=5;i++)
			{
				Cards[i] = "None";
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// From building period 8 on, or outside one-player mode, the label falls back to 5 minus
		// the count.
		if(GM.OnePlayerMode == true && BuildingPeriod < 8){
		CounterLabel.text = (NumberOfCards[BuildingPeriod]-Counter).ToString();
		}
		else{
			CounterLabel.text = (5-Counter).ToString();
		}
	}
}
