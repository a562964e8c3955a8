using UnityEngine;

public class CorPManager : MonoBehaviour {
	int ID;
	public bool Common;
	public bool Private;
	public GameObject CommonC;
	public GameObject PrivateC;
	
	public GameObject[] Processing;
	public GameObject[] Immadiate;
	public GameObject[] Bonus;
	
	public GameObject NoCardsLabel;
	//~EN: Added to change local buttons and common buttons of the corresponding sprite 
	public UISprite CommonButton;
	public UISprite CommonLabel;
	public UISprite PrivateButton;
	public UISprite PrivateLabel;
	
	// Use this for initialization
	void Start () {
		
		//~EN: Default setting
		PlayerPrefs.SetInt ("CorP", 0);
	}

	void Update (){
		
		//~EN: In the spectator mode is activated when switching to private from AI mode
		if(PlayerPrefs.GetInt("CorP") == 1 && Private){
			Switch();
			// Reset to 0 so the switch runs only once, not on every frame.
			PlayerPrefs.SetInt("CorP", 0);
		}
	}
	
	void OnClick () {
		
		//Play sound Button :)))
				PlayAudio.PlaySound ("tap_sound");
		Switch ();
	}
	/// <summary>
	/// Both blocks can run. If Common and Private are both set, the Private settings are applied
	/// last and win.
	/// </summary>
	public void Switch(){
		// ID indexes Processing, Immadiate and Bonus, so each array needs an entry for every
		// player number.
		ID = PlayerPrefs.GetInt ("CurrentPlayer");
		//~EN: When Common selected
		if (Common) {
			CommonButton.spriteName = "0";
			CommonLabel.spriteName = "3";
			PrivateButton.spriteName = "6";
			PrivateLabel.spriteName = "5";
			CommonC.SetActive(true);
			PrivateC.SetActive(false);
			NoCardsLabel.SetActive(false);
		}
		
		//~EN: When Private selected
		if (Private) {
			CommonButton.spriteName = "2";
			CommonLabel.spriteName = "1";
			PrivateButton.spriteName = "4";
			PrivateLabel.spriteName = "7";
			CommonC.SetActive(false);
			PrivateC.SetActive(true);
			
			//~EN: Show text if there isn't  private objects on the deck
			if(Processing[ID].transform.childCount == 0 && Immadiate[ID].transform.childCount == 0 && Bonus[ID].transform.childCount == 0)
				NoCardsLabel.SetActive(true);
			else
				NoCardsLabel.SetActive(false);
			
			//~EN: Changing scale :]]
			foreach (Transform child in PrivateC.transform) {
				// Only groups named P plus the current player's ID are rescaled; other players'
				// groups keep their scale.
				if (child.name.StartsWith("P"+ID)) {
					for (int i = 0; i < child.childCount; i++) {
						foreach(Transform child2 in child.GetChild(i)) {
						child2.localScale = new Vector3 (1, 1, 0);
						}
					}
					
				}
			}
			
		}
	}
}
