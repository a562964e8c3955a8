/*
 * Handles an activation message with a flag, printing a line only when the flag is true.
 */
using UnityEngine;

public class ShowGold : MonoBehaviour {
	public GameObject GoldSprite;
	public GameObject GoldValue;
	
	public UIToggle
		checkbox;
	

	
	void OnActivate(bool isChecked)
	{

		if (isChecked)
		{
			print ("ASDASDSAD");
		}
	}
}
