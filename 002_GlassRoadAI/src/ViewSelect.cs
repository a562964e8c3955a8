using UnityEngine;
using System.Collections;

public class ViewSelect : MonoBehaviour
{
  //Required Gameobject Variables
  public UISlider Slider; //for indicating which view selected
  public GameMotor Motor; //for giving the cards to the right players and other tasks
  public GameObject Cards; //Cards view
  public GameObject Buildings; // Buildings view
  public GameObject PlayingField;// for playing field
  public BoxCollider Cover3; //For avoiding the unselectable cards in PlayingField, If cards clicked effective, everywhere is covered with this collider
  public BoxCollider Cover2; //When the higher card clicked, everywhere is covered with this collider except for the higher card
  public StatusBar Status; //Play Card part
  public SpecialistBar SpecBar; //SpecialistCard Button 
  public bool Refresh; //At the end of the game, for stopping new approach
  public bool PFTrigger; //if the playingfield is selected, then framework will be prepared with respect to this trigger
  public bool FirstCardView; // At the begining of the gem, the "Please pass it to the next card" something like visual at the start.
  public CheckFinancial CF; //Defining the laws
  //private Variables
  private GameObject TextBox;// For avoiding the view gestures when the chatbox is selected
  private Transform SC;
  private Transform PUPanel;
  private Transform SpecialistCard;
  private int ID;
  private FadeInOut Fade; //Visual at the end of the game, players shall wait for game's end.
  private bool isChanged; //Trigger that the viewSelection is sth else, not card
  public Transform[] BuildingCards; // Building cards for looping check with respect to the laws
  public string[,] toDeleteBuildings = new string[5, 2]; // strings of the laws to delete the Buildings cards if needed.
  public int tdby; // toDeleteBuilding Counter
  private bool oneTime;
  private UIPanel BuildingsPanel; // Buildings view panel for avoiding passing over bug.
  private bool ChangeView; // to not update every frame
  private float OldValue;
  private bool OldPFTrigger;
  private float oldState;

  void Start()
  {
    ChangeView = true;
    tdby = 0;
    isChanged = false;
    Fade = GameObject.Find("FadePanel").GetComponent<FadeInOut>();
    PUPanel = GameObject.Find("PopUpPanel").transform;
    TextBox = GameObject.Find("ChatInput");
    FirstCardView = true;
    PFTrigger = false;
    PlayerPrefs.SetInt("Zoom", 0);
    SpecBar = GameObject.Find("SpecialistBar").GetComponent<SpecialistBar>();
    BuildingsPanel = Buildings.GetComponent<UIPanel>();
  }
  // Update is called once per frame
  public void Update()
  {

    // Rebuilding runs only when the slider or PFTrigger changes, or ChangeV() asks for it, not
    // every frame.
    if (OldValue != Slider.value || PFTrigger != OldPFTrigger)
    {
      ChangeView = true;
    }
    if (ChangeView)
    {
      ID = PlayerPrefs.GetInt("CurrentPlayer");
      // Reset first so a specialist card removed from the pop-up panel is not moved later.
      SpecialistCard = null;
      foreach (Transform t in PUPanel)
      {
        if (t.gameObject.tag == "SpecialistCard")
        {
          SpecialistCard = t;
        }
      }
      OldValue = Slider.value;
      OldPFTrigger = PFTrigger;
      // Slider positions map to views: 0 cards or field, about 0.3 buildings, about 0.6 zoomable
      // field, 1 zoomed field; other values only update the stored state.
      if (Slider.value == 0)
      {
        Refresh = true;
        if (Motor.OnOffCard)
        {
          Motor.TurnOnOffCards(true, gameObject.name);
        }
        if (SpecialistCard != null)
        {
          SpecialistCard.localPosition = new Vector3(-180, 110, 0);
        }
        PlayerPrefs.SetInt("Zoom", 0);
        Buildings.SetActive(false);
        // The end fade runs only after returning from another view, since isChanged is set when
        // leaving the cards view.
        if (Motor.End && isChanged)
        {
          SpecBar.gameObject.SetActive(true);
          Fade.FadeToBlack(1.5f, 2, 0.6f);
          isChanged = false;
        }

        if (PFTrigger)
        {
          Cards.SetActive(false);
          PlayingField.SetActive(true);
        }
        else
        {
          Cards.SetActive(true);
          PlayingField.SetActive(false);
          if (FirstCardView)
          {
            FirstCardView = false;
            // The hand-over prompt shows once per FirstCardView reset, only for a human player in
            // pass-and-play.
            if (Motor.PassAndPlay && PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 0 && Motor.InfoPop)
            {
              UILabel Name = GameObject.Find("FirstCardView").transform.FindChild("Name").GetComponent<UILabel>();
              UILabel BuildingPeriod = GameObject.Find("FirstCardView").transform.FindChild("BuildingPeriod").GetComponent<UILabel>();
              BuildingPeriod.text = Motor.Periods[Motor.Round] + ". Building period.";
              Name.text = PlayerPrefs.GetString("Player" + ID + "Name") + ", take the device!";
              StartCoroutine(SpecBar.Activate("FirstCardView"));
            }
          }
        }
      }

      if (Slider.value > 0.29 && Slider.value < 0.4)
      {
        if (Motor.End)
        {
          SpecBar.gameObject.SetActive(false);
          Fade.FadeToClear(1.5f);
        }
        if (Motor.OnOffCard)
        {
          Motor.TurnOnOffCards(false, gameObject.name);
        }
        if (SpecialistCard != null)
        {
          SpecialistCard.localPosition = new Vector3(-180, 600, 0);
        }
        PlayerPrefs.SetInt("Zoom", 0);
        Buildings.SetActive(true);
        Cards.SetActive(false);
        PlayingField.SetActive(false);
        // Refresh makes rule checks and building removal run once per visit to the buildings view,
        // not on every change inside it.
        if (Refresh)
        {
          if (CF.Active)
          {
            CF.Check();
          }
          // CF.Check() may add entries here; tdby counts them and must stay within the five rows
          // of toDeleteBuildings.
          if (tdby > 0)
          {
            for (int td = 0; td < tdby; td++)
            {
              // Each entry is a parent object name and a child name; the child is destroyed only
              // if it still exists.
              if (GameObject.Find(toDeleteBuildings[td, 0]).transform.FindChild(toDeleteBuildings[td, 1]))
              {
                NGUITools.Destroy(GameObject.Find(toDeleteBuildings[td, 0]).transform.FindChild(toDeleteBuildings[td, 1]).gameObject);
              }
              toDeleteBuildings[td, 0] = string.Empty;
              toDeleteBuildings[td, 1] = string.Empty;
            }
            tdby = 0;
          }
          // Grids are repositioned after destruction so removed cards leave no gaps.
          BuildingCards[0].GetComponent<UIGrid>().Reposition();
          BuildingCards[1].GetComponent<UIGrid>().Reposition();
          BuildingCards[2].GetComponent<UIGrid>().Reposition();
          StartCoroutine(LargeContent());
          isChanged = true;
          Refresh = false;
        }
      }
      if (Slider.value > 0.5 && Slider.value < 0.7)
      {
        if (Motor.End)
        {
          SpecBar.gameObject.SetActive(false);
          Fade.FadeToClear(1.5f);
        }
        if (Motor.OnOffCard)
        {
          Motor.TurnOnOffCards(false, gameObject.name);
        }
        if (SpecialistCard != null)
        {
          SpecialistCard.localPosition = new Vector3(-180, 600, 0);
        }
        // Spectators never get zoom enabled, though ZoomInOut is still set.
        if (PlayerPrefs.GetInt("Spectator") == 0)
          PlayerPrefs.SetInt("Zoom", 1);
        PlayerPrefs.SetInt("ZoomInOut", 0);
        Buildings.SetActive(false);
        Cards.SetActive(false);
        PlayingField.SetActive(false);
        isChanged = true;
        Refresh = true;
      }
      if (Slider.value == 1)
      {
        if (Motor.End)
        {
          SpecBar.gameObject.SetActive(false);
          Fade.FadeToClear(1.5f);
        }
        if (Motor.OnOffCard)
        {
          Motor.TurnOnOffCards(false, gameObject.name);
        }
        if (SpecialistCard != null)
        {
          SpecialistCard.localPosition = new Vector3(-180, 600, 0);
        }
        if (PlayerPrefs.GetInt("Spectator") == 0)
          PlayerPrefs.SetInt("Zoom", 1);
        PlayerPrefs.SetInt("ZoomInOut", 1);
        Buildings.SetActive(false);
        Cards.SetActive(false);
        PlayingField.SetActive(false);
        isChanged = true;
        Refresh = true;
      }
      ChangeView = false;
    }

  }

  IEnumerator LargeContent()
  {
    // Waits until the grid repositioning has taken effect before rescaling the card texts.
    yield return new WaitForEndOfFrame();
    for (int i = 0; i < BuildingCards.Length; i++)
    {

      for (int col = 0; col < BuildingCards[i].childCount; col++)
      {
        foreach (Transform text in BuildingCards[i].transform.GetChild(col))
        {
          text.localScale = new Vector3(1f, 1f, 1f);
        }
      }
    }

  }

  public void Sound()
  {

    // Rounding to one decimal lets snap points be compared exactly, e.g. 0.68 becomes 0.7.
    float Value = Mathf.Round(Slider.value * 10) / 10;
    if (Value.Equals(0.3f) || Value.Equals(0f) || Value.Equals(0.7f) || Value.Equals(1f))
    {
      // The click sounds only when reaching a new snap point, not repeatedly at the same one.
      if (oldState != Value)
      {
        oldState = Value;
        PlayAudio.PlaySound("click");
      }
    }
  }
  public void ChangeV()
  {
    ChangeView = true;
  }
}
