using UnityEngine;

//This scripts will remove natue cards from the field of play
public class DeleteNature : MonoBehaviour {
	
	public GameObject Pair;//~EN: each Delete Nature has a Pair!!!!!!!
	LandScapeManager LSM; //~EN: it refers to landScapeManager.cs Please check it =)
	UITextList textList;
	UITextListLarge textListLarge;
	// Use this for initialization
	void Start () {
		textList = GameObject.Find("ChatArea").GetComponent<UITextList>();
		textListLarge = GameObject.Find("LargeLogWindow").GetComponent<UITextListLarge>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick() {
		print ("FOREST LICENSE:"+PlayerPrefs.GetInt("CutForest"));
		Transform parent = gameObject.transform.parent;
		
		//~EN: This part of the scripts can check player rules and allow to remove forest card.
		if(PlayerPrefs.GetInt("CutForest") == 1 ||!parent.name.StartsWith("Forest")){
			Check_Place();
		}
		else {
			textList.Add ("\n"+PlayerPrefs.GetString("Player"+PlayerPrefs.GetInt("CurrentPlayer")+"Name")+":"+"[FF0000]"+"You don't have permission!"+"[-]");
			textListLarge.Add (PlayerPrefs.GetString("Player"+PlayerPrefs.GetInt("CurrentPlayer")+"Name")+":"+"[FF0000]"+"You don't have permission!"+"[-]");;
		}
	}
	
	public void Check_Place(){
		Transform DeleteSheet = gameObject.transform.parent.parent;
		CommandProcessing CinP = GameObject.Find("CommandProcessing").GetComponent<CommandProcessing>();
		
		foreach (Transform child in DeleteSheet) {
			
			// Matches by name, so the first sibling with the same name as the parent is used.
			if( gameObject.transform.parent.name == child.name )//~EN: Find the object
			{
				Debug.Log(child.transform.name);//~EN: debug
				
				PlayAudio.PlaySound("delete");
				
				LandScapeCard info = child.GetComponent<LandScapeCard>();//~EN: get the information 
				Debug.Log("X:"+info.y+" Y:"+info.x);//~EN: debug [return coordinates]
				
				// The reb command sends info.y before info.x.
				CinP.Command = "reb:"+info.y+":"+info.x;
				StartCoroutine(CinP.Process());
				
				break;//~EN: tip: if undone just break it ;)
			}
		}
		
	}
	public void Delete(int ID){
	
	Destroy(Pair);//~EN: this is the part of code that removes pair card.
	
	LSM = GameObject.Find("LandScapeManager").GetComponent<LandScapeManager>();
	GameMotor GM = GameObject.Find("GameMOTOR").GetComponent<GameMotor>();
		LSM.Delete = true;
	LSM.DeleteName = gameObject.transform.parent.name;
	
	// The object five parents up is taken as the landscape, so the hierarchy depth must stay
	// fixed.
	LSM.LandScape = transform.parent.parent.parent.parent.parent;//~EN: waiting to reset 
	
	Debug.Log("DELETELS:"+LSM.LandScape);
		
		GameObject per = transform.parent.gameObject;
		
		if(per.name.StartsWith("Forest")){
			
			// Removing one forest uses up the permission, so CutForest goes back to 0.
			PlayerPrefs.SetInt ("CutForest", 0);
			
		}
		
	transform.parent = null;
	
	Destroy(per);
		
	Destroy(gameObject);
	
	}
	
}
