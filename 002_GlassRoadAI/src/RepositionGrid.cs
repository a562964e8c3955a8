/*
 * Rearranges the attached UIGrid and calls MaxPerLines.Counter when the shared "Repositon"
 * PlayerPrefs key equals this instance's Number, then resets the key to 0 so each request runs
 * once.
 */
using UnityEngine;

public class RepositionGrid : MonoBehaviour {

    private UIGrid Grid;
    MaxPerLines MPL;
    public int Number=1;
    void Start()
    {
        MPL = GetComponent<MaxPerLines>();
        Grid = GetComponent<UIGrid>();
        PlayerPrefs.SetInt("Repositon",0);
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (PlayerPrefs.GetInt("Repositon") == Number)
        {
            Grid.Reposition();
           
            MPL.Counter();
            PlayerPrefs.SetInt("Repositon", 0);
        }
	}
}
