using UnityEngine;

public class Rotate : MonoBehaviour 
{
	private Vector3 angle;

	// Use this for initialization
	void Start () 
	{
		angle = this.transform.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Turns 100 degrees per second about y, independent of frame rate.
		angle.y += Time.deltaTime*100;
		this.transform.eulerAngles = angle;
	}
}
