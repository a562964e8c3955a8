/*
 * Quits the application when the mouse is released over this object's collider.
 */
using UnityEngine;
 
public class ExitGame : MonoBehaviour {
	 

	void OnMouseUp()
	{		
		Application.Quit();
	}
}
