/*
 * Slides a bar with iTween between its starting local position, which is hidden, and a point 540
 * units lower, or 640 for a menu bar, over one second. Activate enables the "Cover4" colliders
 * unless the game has ended and raises the named target panel's depth. It also sets card sprite
 * depths to 0, fades to black unless IsOptions is set, plays a sound and moves in. DeActivate
 * fades clear, moves back and, after the one-second move, turns the covers off, lowers the target
 * and sets card depths to 2.
 */
using UnityEngine;
using System.Collections;

public class SpecialistBar : MonoBehaviour {

    private bool Hide;
    private bool CanHide;
    private GameObject Target;
    private UIPanel TargetPanel;
    private Vector3 HidePosition;
    private Vector3 ActivePositon;
    private ViewSelect VSelect;
    public string auidoName;
    public GameObject[] Targets;
    private FadeInOut Fade;
    public bool IsOptions;
    public bool Menu;
    private GameMotor GM;
    // Use this for initialization
    void Start () {
        

        Fade = GameObject.Find("FadePanel").GetComponent<FadeInOut>();
        VSelect = GameObject.Find("ViewSelect").GetComponent<ViewSelect>();
        GM = GameObject.Find("GameMOTOR").GetComponent<GameMotor>();
        if (Menu)
        {
            // Example: a menu bar starting at local y 300 becomes active at y -340.
            ActivePositon = gameObject.transform.localPosition - new Vector3(0, 640, 0);
        }
        else
        {
            ActivePositon = gameObject.transform.localPosition - new Vector3(0, 540, 0);
        }
        HidePosition = gameObject.transform.localPosition;
        // Hide tracks whether the bar is at its hidden position; Activate uses it to drop the
        // previous target's depth first.
        Hide = true;
        
        IsOptions = false;
	}

   /// <summary>
   /// The target must match a name in Targets when it is not empty, because Target.name is read
   /// right after the search.
   /// </summary>
   public IEnumerator Activate(string target)
    {
        if (!GM.End)
        {
            BoxCollider[] myColliders;
            myColliders = GameObject.Find("Cover4").GetComponents<BoxCollider>();
            foreach (BoxCollider bc in myColliders)
            {
                bc.enabled = true;
            }
        }
        if (!Hide)
        {
            if (Target != null)
            {
                TargetPanel.depth = -5;
            }
            Target = null;
        }
        Hide = false;

        if (target != string.Empty)
        {
            Debug.Log(target);
            // When several entries share the name, the last match wins.
            for (int i = 0; i < Targets.Length; i++)
            {
                if (Targets[i].name == target)
                {
                    Target = Targets[i];
                }

            }
            Debug.Log(Target.name);
            TargetPanel = Target.GetComponent<UIPanel>();
            if (Menu)
            {
                TargetPanel.depth = 12;
            }
            else
            {
                TargetPanel.depth = 5;
            }
            
        }

        if (GameObject.Find("CardsGrid") != null)
        {
            Transform Cards;
            UISprite sprite;
            Cards = GameObject.Find("CardsGrid").transform;
            foreach (Transform Card in Cards)
            {
                sprite = Card.gameObject.GetComponent<UISprite>();
                sprite.depth = 0;
            }
        }
        if (!IsOptions && !Menu)
        {
            // The menu bar passes 11 instead of 2 as the second fade argument.
            Fade.FadeToBlack(1.5f, 2, 0.6f);
        }
        if (Menu && !IsOptions)
        {
            Fade.FadeToBlack(1.5f, 11, 0.6f);
        }
        // The flag is cleared on every activation, so a caller that wants the fade skipped must
        // set it again before each Activate or DeActivate.
        IsOptions = false;
        PlayAudio.PlaySound(auidoName);
        yield return new WaitForSeconds(0.01f);
        iTween.MoveTo(gameObject, iTween.Hash("time", 1, "islocal", true, "position", ActivePositon, "easetype", iTween.EaseType.easeInQuad, "oncomplete", "onCompleteiTween", "oncompletetarget", gameObject));

    }

    public IEnumerator DeActivate()
    {
        PlayAudio.PlaySound(auidoName);
        if (!IsOptions)
        {
            Fade.FadeToClear(1.5f);
        }
        Debug.Log("DEEEEACTIVE");
        
        iTween.MoveTo(gameObject, iTween.Hash("time", 1, "islocal", true, "position", HidePosition, "easetype", iTween.EaseType.easeInQuad, "oncomplete", "onCompleteiTween", "oncompletetarget", gameObject));
        // Waits the full one-second move before turning the covers off and resetting depths.
        yield return new WaitForSeconds(1);
        BoxCollider[] myColliders;
        myColliders = GameObject.Find("Cover4").GetComponents<BoxCollider>();
        foreach (BoxCollider bc in myColliders)
        {
            bc.enabled = false;
        }
        if (Target != null)
        {
            TargetPanel.depth = -5;
        }
        Target = null;
        TargetPanel = null;
        Hide = true;
        if (GameObject.Find("CardsGrid") != null)
        {
            Transform Cards;
            UISprite sprite;
            Cards = GameObject.Find("CardsGrid").transform;
            foreach (Transform Card in Cards)
            {
                sprite = Card.gameObject.GetComponent<UISprite>();
                sprite.depth = 2;
            }
        }
    }
}
