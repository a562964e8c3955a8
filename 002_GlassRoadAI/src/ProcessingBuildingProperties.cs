using UnityEngine;

/// <summary>
/// On a processing building, beside its ProcessingPrice. ProcessingPrice enables it once the use
/// is paid; Gai then routes what the building makes and calls End.
/// </summary>
public class ProcessingBuildingProperties : MonoBehaviour
{
	// What one use makes.
	public int Glass, Sand, Mush, Coal, Water, Tree, Brick, Clay;

	void OnEnable()
	{
		Gai gai = GameObject.Find("Gai").GetComponent<Gai>();
		gai.PBP = this;
		gai.ProcessingCard = name;
		gai.Glass = Glass;
		gai.Sand = Sand;
		gai.Mush = Mush;
		gai.Coal = Coal;
		gai.Water = Water;
		gai.Tree = Tree;
		gai.Brick = Brick;
		gai.Clay = Clay;
		gai.RMActive = false;
		gai.gai();
	}

	/// <summary>
	/// Closes the use, also when ProcessingPrice's payment failed, and gives back the status and
	/// view from before it.
	/// </summary>
	public void End()
	{
		GameObject.Find("Gai").GetComponent<Gai>().PBP = null;
		enabled = false;
		StatusBar Status = GameObject.Find("StatusBar").GetComponent<StatusBar>();
		if (PlayerPrefs.GetString("StatusBeforeProc") != string.Empty)
		{
			Status.StartCoroutine(Status.Activate(PlayerPrefs.GetString("StatusBeforeProc"), string.Empty, 0));
		}
		if (PlayerPrefs.GetFloat("ViewBeforeProc") == 0)
		{
			foreach (Transform child in GameObject.Find("PopUpPanel").transform)
			{
				if (child.gameObject.tag == "SpecialistCard")
				{
					child.localScale = new Vector3(1.3f, 1.3f, 0);
				}
			}
		}
		GameObject.Find("ViewSlider").GetComponent<UISlider>().value = PlayerPrefs.GetFloat("ViewBeforeProc");
		PlayerPrefs.SetInt("ProcessingActive", 0);
	}
}
