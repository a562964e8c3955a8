using UnityEngine;

/// <summary>
/// Remembers a card's prefab name and its original sprite, so both can still be read after the
/// card object is renamed (e.g. to "Eaten") or its sprite is covered.
/// </summary>
public class OriginalCardName : MonoBehaviour {

	public string OriginalName;
	public string OriginalSpriteName;
}
