/*
 * Lets a board tile place a building when clicked while a building is selected. It checks the tile
 * against the stored building stage and, if required, adjacency, then sends a placement command as
 * a coroutine. Shared state comes from PlayerPrefs keys, and Start must run before any click to
 * find the collaborators.
 */
using UnityEngine;

public class LandScapeCard : MonoBehaviour {

	public int CardID;
	private UIGrid _uiGrid;
	public string OldName;
	public int y;
	public int x;
	public GameObject[] Adjacent;
	public bool IsAdjacent;
	public bool StartBuilding;
	public bool ForestGlassworks;
	public bool GlassmakersColony;
	public bool BrotherhoodOfTheMasons;

	private LandScapeManager LSM;
	private CommandProcessing CP;
	private BoxCollider Cover2;

	// Use this for initialization
	void Start () {
		LSM = GameObject.Find ("LandScapeManager").GetComponent<LandScapeManager> ();
		CP = GameObject.Find("CommandProcessing").GetComponent<CommandProcessing>();
		Cover2 = GameObject.Find ("Cover2").GetComponent<BoxCollider> ();
	}

	// Update is called once per frame
	void Update () {

	}

	void OnClick () {
		Activate ();
	}

	public void Activate () {
		if(PlayerPrefs.GetInt("IsSelected")==1) {
			// Because && binds tighter than ||, each pair is one case: stage 0 accepts only tiles
			// without StartBuilding, and stages 1 to 3 each need their matching flag.
			if (PlayerPrefs.GetInt ("StartBuilding") == 0 && StartBuilding == false || PlayerPrefs.GetInt ("StartBuilding") == 1 && ForestGlassworks == true || PlayerPrefs.GetInt ("StartBuilding") == 2 && GlassmakersColony == true || PlayerPrefs.GetInt ("StartBuilding") == 3 && BrotherhoodOfTheMasons == true) {
				// Adjacency is worked out anew for the current building on every placement.
				IsAdjacent = false;
				for (int i = 0; i < Adjacent.Length; i++) {
					// Adjacent entries can be null on board edges, as LandScapeManager.Build reads them.
					if (Adjacent [i] == null)
						continue;
					print (Adjacent [i].name + "==" + PlayerPrefs.GetString ("CurrentBuilding"));
					// Neighbours are matched only by GameObject name against the CurrentBuilding
					// key.
					if (Adjacent [i].name == PlayerPrefs.GetString ("CurrentBuilding")) {
						IsAdjacent = true;
					}
				}
				// When NeedToBeAdjacent is 1, a tile with no matching neighbour does nothing.
				if (PlayerPrefs.GetInt ("NeedToBeAdjacent") == 1) {
					if (IsAdjacent) {
						Cover2.enabled = true;
						Check_Place ();
					}
				} else {
					Cover2.enabled = true;
					Check_Place ();
				}
			}
		}
	}

	public void Check_Place() {
		string building = PlayerPrefs.GetString ("SelectedBuildingName");
		LandScapeCard lsc = this.gameObject.GetComponent<LandScapeCard> ();
		Debug.Log ("X:" + lsc.y + " Y:" + lsc.x);

		// Send building command 
		CP.Command = "bub:" + building + ":" + lsc.y + ":" + lsc.x;
		StartCoroutine(CP.Process());

	}

}
