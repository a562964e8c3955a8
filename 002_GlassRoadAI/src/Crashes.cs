/*
 * Holds an inspector-set large text list reference and has no behaviour of its own.
 */
using UnityEngine;

public class Crashes : MonoBehaviour {
	
	public UITextListLarge textListLarge;
}
