using UnityEngine;

public class LandScapeBorder : MonoBehaviour
{
	
	private Vector3 ClampedPosition;
	public GameObject BorderX1, BorderX2, BorderY1, BorderY2;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
#region Border
 
		// ClampedPosition keeps any earlier clamp, so a corner overshoot fixes both axes in one frame.
		ClampedPosition = transform.position;
		// Each axis is clamped against its own pair of markers; BorderY1 is the top limit and
		// BorderY2 the bottom.
		if(transform.position.x > BorderX2.transform.position.x)
		{
			ClampedPosition.x = BorderX2.transform.position.x;
			transform.position = ClampedPosition;
		}
		 
		if(transform.position.x < BorderX1.transform.position.x)
		{
			ClampedPosition.x = BorderX1.transform.position.x;
			transform.position = ClampedPosition;
		}
		 
		 
		if(transform.position.y > BorderY1.transform.position.y)
		{
			ClampedPosition.y = BorderY1.transform.position.y;
			transform.position = ClampedPosition;
		}
		 
		if(transform.position.y < BorderY2.transform.position.y)
		{
			ClampedPosition.y = BorderY2.transform.position.y;
			transform.position = ClampedPosition;
		}
		     
#endregion
	}
}
