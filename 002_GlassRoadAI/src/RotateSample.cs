using UnityEngine;

public class RotateSample : MonoBehaviour 
{
	/// <summary>
	/// Rotates back and forth by a quarter turn on x endlessly.
	/// </summary>
	void Start () 
	{
		//delay gives the animation time to work on GUI label:
		iTween.RotateBy(gameObject, iTween.Hash("x",.25,"easeType","easeInOutBack","loopType","pingPong","delay",.4));
	}
}
