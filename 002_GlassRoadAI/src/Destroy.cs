using UnityEngine;

//This script destroys our Chossed Select Building Offer
public class Destroy : MonoBehaviour {
	
	UIGrid Grid;
	// Use this for initialization
	void Start () {
		// The parent must hold a UIGrid, which is repositioned after each removal.
		Grid = transform.parent.gameObject.GetComponent<UIGrid>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick(){
		
		
	//Destroy Click
	NGUITools.Destroy (this.gameObject);  //Offer Object
	
		//Refresh Grid
		Grid.Reposition();
		}
}
