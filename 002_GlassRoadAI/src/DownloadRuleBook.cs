using UnityEngine;

public class DownloadRuleBook : MonoBehaviour {
    private GameObject ger;
    void Awake ()
    {
        ger = GameObject.Find("ger option");
	}
	
	void OnMouseUp()
    {
	    // The German rule book is opened when the "ger option" object is active, otherwise the
	    // English one; an option inactive at load is not found and counts as English.
	    if (ger != null && ger.activeSelf)
        {
            Application.OpenURL("http://www.rulebooks.example/rules_de.pdf");
        }
        else
        {
            Application.OpenURL("http://www.rulebooks.example/rules_en.pdf");
        }
	}
}
