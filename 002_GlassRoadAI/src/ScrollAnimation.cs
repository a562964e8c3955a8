/*
 * Pages through a row of child panels under "ht Panel" by sliding two neighbouring children 110
 * local units at a time with iTween, for either a rule book or a set of building cards. OnMouseUp
 * on a forward or backward button does the work. It moves the current child and its neighbour and
 * starts wiatOneSec. It then writes the new page index into this instance, its pair and the
 * panel's Swipe component, and shows or hides the arrow buttons for that index. wiatOneSec covers
 * the screen for one second, then hands the ScrollRect the new page and parks the old one. The
 * paired buttons must agree on counter, because each click reads it to pick which children move.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ScrollAnimation : MonoBehaviour
{
    private Vector3 topPos;
    private Vector3 endPos;
    private float startTime;

    private float x;

    public bool isForward;
    public int counter;

    /// <summary>
    /// The opposite-direction button; its counter is overwritten after each step so that both
    /// buttons index the same child.
    /// </summary>
    public ScrollAnimation pair;

    private float journeyTime = 1.0f;

    private GameObject panel;
    private GameObject back;
    private GameObject backward;
    private GameObject forward;

    private RectTransform panelRectTransform;

    private Transform title;

    private ScrollRect scrollRect;
    /// <summary>
    /// Shown by wiatOneSec at the start of a page change and hidden again once the one-second
    /// transition is over.
    /// </summary>
    public GameObject cover;

    private SpriteRenderer forwardRenderer;
    private SpriteRenderer backwardRenderer;

    /// <summary>
    /// Swipe component on the panel; its counter is kept equal to this one so that swipe and button
    /// navigation agree on the current page.
    /// </summary>
    private Swipe swipeCounter;

    public bool isRuleBook;
    public bool isBuildingCards;

    /// <summary>
    /// Resolves scene objects by name, so they must exist and be active when Awake runs;
    /// GameObject.Find skips inactive objects, and a null result fails on the next GetComponent.
    /// </summary>
    private void Awake()
    {
        counter = 0;
        backward = GameObject.Find("ht backward");
        forward = GameObject.Find("ht forward");
        back = GameObject.Find("ht back");

        panel = GameObject.Find("ht Panel");

        scrollRect = panel.GetComponent<ScrollRect>();

        panelRectTransform = panel.GetComponent<RectTransform>();
        
        backwardRenderer = backward.GetComponent<SpriteRenderer>();
        forwardRenderer = forward.GetComponent<SpriteRenderer>();
        
        topPos = panel.GetComponent<RectTransform>().localPosition;

        swipeCounter = panel.GetComponent<Swipe>();
    }

    private void Start()
    {
        startTime = Time.time;
    }
    void Update()
    {
        Debug.Log(gameObject.name);
    }

    /// <summary>
    /// Only one of isRuleBook and isBuildingCards is acted on, with rule book tested first, and
    /// isForward picks the direction. Forward moves children counter and counter+1 left; backward
    /// moves counter and counter-1 right. Example: at counter 2 going forward, children 2 and 3
    /// each shift 110 left from where they stand, wiatOneSec gets (child 2, child 3), and counter
    /// becomes 3.
    /// </summary>
    public void OnMouseUp()
    {
        //if it is rule book
        if (isRuleBook)
        {
            //if it is forawrd shift
            if (isForward)
            {
                //if user reached the end of the pages
                if (counter == 8)
                {
                    // At index 8 a forward click moves no page: it runs the three handlers on the
                    // first child of the skip title in this order, and counter stays at 8.
                    GameObject.Find("ht skip rules title").transform.GetChild(0).GetComponent<SetPlayerLoadingScreen>().OnMouseUp();
                    GameObject.Find("ht skip rules title").transform.GetChild(0).GetComponent<LoadingScreenAnimation>().OnMouseUp();
                    GameObject.Find("ht skip rules title").transform.GetChild(0).GetComponent<SkipRules>().OnMouseUp();
                }
                else
                {
                    /// animation - start
                    //page goes left
                    endPos = new Vector3(panel.transform.GetChild(counter).GetComponent<RectTransform>().localPosition.x - 110f,
                        panel.transform.GetChild(counter).GetComponent<RectTransform>().localPosition.y, 0);

                    // The target is the child's current local position minus 110 in x with y kept,
                    // so repeated steps add up; the one-second tween matches the wait in
                    // wiatOneSec.
                    iTween.MoveTo(panel.transform.GetChild(counter).gameObject, iTween.Hash("position", endPos,
                        "islocal", true, "time", 1, "looptype", "none", "easetype", "easeOutQuad"));


                    ////next page comes from right
                    endPos = new Vector3(panel.transform.GetChild(counter + 1).GetComponent<RectTransform>().localPosition.x - 110f,
                        panel.transform.GetChild(counter + 1).GetComponent<RectTransform>().localPosition.y, 0);

                    iTween.MoveTo(panel.transform.GetChild(counter + 1).gameObject, iTween.Hash("position", endPos,
                        "islocal", true, "time", 1, "looptype", "none", "easetype", "easeOutQuad"));

                    //after 1 second calls reset function
                    StartCoroutine(wiatOneSec(panel.transform.GetChild(counter).GetComponent<RectTransform>(), panel.transform.GetChild(counter + 1).GetComponent<RectTransform>()));
                    /// animation - end

                    /// increment counter start
                    counter++;
                    // Counter changes after StartCoroutine, but the coroutine reads it only after
                    // its wait, so its counter == 1 check sees the new value.
                    pair.counter = counter;//backward counter
                    swipeCounter.counter = counter;
                }
            }
            //if it is backward shift
            else
            {
                /// animation - start
                //page goes right
                endPos = new Vector3(panel.transform.GetChild(counter).GetComponent<RectTransform>().localPosition.x + 110f,
                    panel.transform.GetChild(counter).GetComponent<RectTransform>().localPosition.y, 0);

                // A backward step needs counter to be at least 1 for GetChild(counter - 1); it
                // relies on the backward button being hidden at index 0 below.
                iTween.MoveTo(panel.transform.GetChild(counter).gameObject, iTween.Hash("position", endPos,
                    "islocal", true, "time", 1, "looptype", "none", "easetype", "easeOutQuad"));


                //next page comes from left
                endPos = new Vector3(panel.transform.GetChild(counter - 1).GetComponent<RectTransform>().localPosition.x + 110f,
                    panel.transform.GetChild(counter - 1).GetComponent<RectTransform>().localPosition.y, 0);

                iTween.MoveTo(panel.transform.GetChild(counter - 1).gameObject, iTween.Hash("position", endPos,
                    "islocal", true, "time", 1, "looptype", "none", "easetype", "easeOutQuad"));

                //after 1 second calls reset function
                StartCoroutine(wiatOneSec(panel.transform.GetChild(counter).GetComponent<RectTransform>(), panel.transform.GetChild(counter - 1).GetComponent<RectTransform>()));
                /// animation - end

                /// decrement counter start
                counter--;
                pair.counter = counter;//forward counter
                swipeCounter.counter = counter;
            }

            // In the rule book the forward arrow is shown again after every step, since at index 8
            // it leads to the skip handlers rather than past the last page.
            if (counter > 8)
            {
            }
            else
            {
                forward.GetComponent<BoxCollider2D>().enabled = true;
                forwardRenderer.enabled = true;
            }
            // The backward arrow's collider and renderer are hidden together, and only on the
            // first page.
            if (counter == 0)
            {
                backward.GetComponent<BoxCollider2D>().enabled = false;
                backwardRenderer.enabled = false;
            }
            else
            {
                backward.GetComponent<BoxCollider2D>().enabled = true;
                backwardRenderer.enabled = true;
            }
        }
        else if(isBuildingCards)
        {
            //if it is forawrd shift
            if (isForward)
            {
                /// animation - start
                //page goes left
                endPos = new Vector3(panel.transform.GetChild(counter).GetComponent<RectTransform>().localPosition.x - 110f,
                    panel.transform.GetChild(counter).GetComponent<RectTransform>().localPosition.y, 0);

                iTween.MoveTo(panel.transform.GetChild(counter).gameObject, iTween.Hash("position", endPos,
                    "islocal", true, "time", 1, "looptype", "none", "easetype", "easeOutQuad"));


                ////next page comes from right
                endPos = new Vector3(panel.transform.GetChild(counter + 1).GetComponent<RectTransform>().localPosition.x - 110f,
                    panel.transform.GetChild(counter + 1).GetComponent<RectTransform>().localPosition.y, 0);

                iTween.MoveTo(panel.transform.GetChild(counter + 1).gameObject, iTween.Hash("position", endPos,
                    "islocal", true, "time", 1, "looptype", "none", "easetype", "easeOutQuad"));

                //after 1 second calls reset function
                StartCoroutine(wiatOneSec(panel.transform.GetChild(counter).GetComponent<RectTransform>(), panel.transform.GetChild(counter + 1).GetComponent<RectTransform>()));
                /// animation - end

                /// increment counter start
                counter++;
                pair.counter = counter;//backward counter
                swipeCounter.counter = counter;
            }
            //if it is backward shift
            else
            {
                /// animation - start
                //page goes right
                endPos = new Vector3(panel.transform.GetChild(counter).GetComponent<RectTransform>().localPosition.x + 110f,
                    panel.transform.GetChild(counter).GetComponent<RectTransform>().localPosition.y, 0);

                iTween.MoveTo(panel.transform.GetChild(counter).gameObject, iTween.Hash("position", endPos,
                    "islocal", true, "time", 1, "looptype", "none", "easetype", "easeOutQuad"));


                //next page comes from left
                endPos = new Vector3(panel.transform.GetChild(counter - 1).GetComponent<RectTransform>().localPosition.x + 110f,
                    panel.transform.GetChild(counter - 1).GetComponent<RectTransform>().localPosition.y, 0);

                iTween.MoveTo(panel.transform.GetChild(counter - 1).gameObject, iTween.Hash("position", endPos,
                    "islocal", true, "time", 1, "looptype", "none", "easetype", "easeOutQuad"));

                //after 1 second calls reset function
                StartCoroutine(wiatOneSec(panel.transform.GetChild(counter).GetComponent<RectTransform>(), panel.transform.GetChild(counter - 1).GetComponent<RectTransform>()));
                /// animation - end

                /// decrement counter start
                counter--;
                pair.counter = counter;//forward counter
                swipeCounter.counter = counter;
            }

            // Building cards stop at index 3: the forward arrow is hidden there, so a forward
            // click never asks for child 4.
            if(counter == 3)
            {
                forward.GetComponent<BoxCollider2D>().enabled = false;
                forwardRenderer.enabled = false;
            }
            else
            {
                forward.GetComponent<BoxCollider2D>().enabled = true;
                forwardRenderer.enabled = true;
            }
            if (counter == 0)
            {
                backward.GetComponent<BoxCollider2D>().enabled = false;
                backwardRenderer.enabled = false;
            }
            else
            {
                backward.GetComponent<BoxCollider2D>().enabled = true;
                backwardRenderer.enabled = true;
            }
        }
    }

    /// <summary>
    /// Runs in two halves around a one-second wait. Before it, the incoming page is activated and
    /// the cover shown. After it, the ScrollRect content becomes the new page, so scrolling now
    /// drives that page, and the old page is deactivated.
    /// </summary>
    IEnumerator wiatOneSec(RectTransform prevPage, RectTransform page)
    {
        //1.activate the content
        page.gameObject.SetActive(true);
        //2.cover up the affterwards
        cover.SetActive(true);
        //3.wait for short sec (for transition)
        yield return new WaitForSeconds(1);

        //////change the content
        scrollRect.content = page;

        //1.disable the content
        prevPage.gameObject.SetActive(false);

        //2.set the content on its position
        x = prevPage.localPosition.x;
        // Keeps the x the old page slid to but sets its y back to 0, which clears any vertical
        // offset the ScrollRect left on it.
        prevPage.localPosition = new Vector3(x, 0, 0);

        //3.remove the cover
        cover.SetActive(false);

        // After the first forward step (0 to 1), the forward renderer is switched on again once
        // the transition ends; the collider is not touched here.
        if(counter == 1)
        {
            forwardRenderer.enabled = true;
        }
    }
}
