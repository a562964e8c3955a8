/*
 * Slides a status bar 60 units up with elastic easing over two seconds via Activate, and back down
 * in 0.2 seconds via DeActivate. Activate clears any shown target, sets the label, finds the
 * target panel by name and notes whether the name also appears in Cancels. After 0.2 seconds it
 * raises that panel, and the cancel bar when needed, to depth 8. DeActivate drops both to -5 and
 * clears the name and text.
 */
using UnityEngine;
using System.Collections;

public class StatusBar : MonoBehaviour
{

    public float Value;
    private bool Hide;
    public UILabel Label;
    public UIPanel CancelBar;
    public GameObject[] Targets;
    public GameObject[] Cancels;
    public bool NeedCancel;
    private GameObject Target;
    public string TargetName;
    private UIPanel TargetPanel;
    private Vector3 HidePosition;
    private Vector3 ActivePositon;
    public GameMotor GM;
    // Use this for initialization
    void Start()
    {


        ActivePositon = gameObject.transform.localPosition + new Vector3(0, 60, 0);
        HidePosition = gameObject.transform.localPosition;
        Hide = true;
    }


    /// <summary>
    /// For a droid current player the whole call is skipped unless the target is "AITurn"; e.g.
    /// player 1 reads the "Player1IsDroid" key.
    /// </summary>
    public IEnumerator Activate(string target,string Text = "",int Delay = 0)
    {
        Debug.Log(GM.CurrentPlayer);
        if(PlayerPrefs.GetInt("Player" + GM.CurrentPlayer + "IsDroid")==1 && target!="AITurn")
        {
            yield break;
        }
        Debug.Log("STATUSBAR ACTIVATE!");
        Debug.Log("Target:"+target);
         // When the bar is already shown, the old target and cancel bar are lowered first, so a
         // second call never leaves two panels raised.
         if (!Hide)
        {
            if (Target != null)
            {
                TargetPanel.depth = -5;
            }
            CancelBar.depth = -5;
            Target = null;
            TargetName = string.Empty;
            Label.text = string.Empty;
        }
        
        Hide = false;

        Label.text = Text;
        if (target != string.Empty)
        {

            TargetName = target;
            for (int i = 0; i < Targets.Length; i++)
            {
                if (Targets[i].name == target)
                {
                    
                    Target = Targets[i];
                    // With no match Target stays null and no panel is raised later.
                    TargetPanel = Target.GetComponent<UIPanel>();
                }

            }
        }
        NeedCancel = false;
        CancelButton Cancel;
        // The cancel button is expected as the first child of CancelBar, and its Target is set
        // only when the name is listed in Cancels.
        Cancel = CancelBar.transform.GetChild(0).GetComponent<CancelButton>();
        Cancel.Target = string.Empty;
        for (int i = 0; i < Cancels.Length; i++)
        {
            if (Cancels[i].name == target)
            {
                NeedCancel = true;
                Cancel.Target = target;
            }

        }

        iTween.MoveTo(gameObject, iTween.Hash("time", 2, "islocal", true, "position", ActivePositon, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "onCompleteiTween", "oncompletetarget", gameObject));
        // Raises the depths 0.2 seconds into the two-second slide rather than when it finishes.
        yield return new WaitForSeconds(0.2f);
        if (Target != null)
        {
            Debug.Log("target:"+target);
            if (NeedCancel)
            {
                CancelBar.depth = 8;
            }
            TargetPanel.depth = 8;
            
        }

    }

    public void DeActivate()
    {
        Debug.Log("Status Deactivate");
        // The quick 0.2-second move back starts here while the depths and text are cleared at
        // once.
        iTween.MoveTo(gameObject, iTween.Hash("time", 0.2f, "islocal", true, "position", HidePosition, "easetype", iTween.EaseType.easeInBack, "oncomplete", "onCompleteiTween", "oncompletetarget", gameObject));
        if (Target != null)
        {
            TargetPanel.depth = -5;
        }
        Target = null;
        CancelBar.depth = -5;
        Hide = true;
        TargetName = string.Empty;
        Label.text = string.Empty;
    }
}
