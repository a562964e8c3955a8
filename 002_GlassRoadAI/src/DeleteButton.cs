using UnityEngine;

//This scripts is about deleting/removing the cards [remove]
public class DeleteButton : MonoBehaviour {
	private bool Delete;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	//When You Click;
	void OnClick(){
		PlayAudio.PlaySound ("tap_sound");
		// Clicks toggle the child only while the DeleteButton pref is 1; otherwise the state stays
		// unchanged.
		if(PlayerPrefs.GetInt("DeleteButton") == 1){
			if(!Delete)
			transform.GetChild(0).gameObject.SetActive(true);
			else
			transform.GetChild(0).gameObject.SetActive(false);
			
			Delete = !Delete;
		}
	}
}
