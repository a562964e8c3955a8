using UnityEngine;

public class MoveSample : MonoBehaviour 
{
	/// <summary>
	/// Moves the object 2 units on x and back endlessly.
	/// </summary>
	void Start () 
	{
		//delay gives the animation time to work on GUI label:
		iTween.MoveBy(gameObject, iTween.Hash("x",2,"easeType","easeInOutExpo","loopType","pingPong","delay",.1));
	}
}
