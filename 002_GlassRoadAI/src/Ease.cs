using UnityEngine;

//Figure Name represents animate with ease:]]
public class Ease : MonoBehaviour {
	
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
