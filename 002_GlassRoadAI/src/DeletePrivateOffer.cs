using UnityEngine;

public class DeletePrivateOffer : MonoBehaviour {
	
	public SelectBuildingCard SBC;
	
	// Use this for initialization
	void Start () {
		// Needs a SelectBuildingCard on the direct parent; any value set in the inspector is
		// overwritten here.
		SBC = transform.parent.GetComponent<SelectBuildingCard>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick (){
		
		
		SBC.Delete();
	}
}
