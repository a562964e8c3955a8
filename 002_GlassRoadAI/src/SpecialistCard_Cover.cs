/*
 * Hides Top and Down at Start, then each frame shows Top once TopFunction is null and Down once
 * DownFunction is null. Nothing here hides them again.
 */
using UnityEngine;

public class SpecialistCard_Cover : MonoBehaviour {
    private UISprite sprite;
    public string Size;
    public GameObject TopFunction;
    public GameObject DownFunction;
    public GameObject Top;
    public GameObject Down;
    // Use this for initialization
    void Start () {
        sprite = gameObject.GetComponent<UISprite>();
        Top.SetActive(false);
        Down.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        if (TopFunction == null)
        {
            Top.SetActive(true);
        }
        if (DownFunction == null)
        {
            Down.SetActive(true);
        }
    }
}
