/*
 * Loads the English rule book the same way the building-card loader loads its pages. On click,
 * puts the swipe handler and both scroll animations into rule-book mode and instantiates every
 * page under the ht Panel at a tenth scale. The page whose name contains 0 is shown at the origin
 * as ScrollRect content; the rest are hidden 110 units to the right. Image children are then
 * rescaled against the menu's uneven scale, with a rule that depends on whether the larger axis is
 * above 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class LoadRuleBook : MonoBehaviour {
    
    private GameObject[] ruleBookEngResource;
    private GameObject[] ruleBookGerResource;
    private GameObject[] ruleBookResource;
    private GameObject page;
    private GameObject ger;

    private GameObject panel;
    private RectTransform pageRectTransform;
    private RectTransform conatinerRectTransform;
    private ScrollRect scrollRect;
    private RectTransform menuResolution;
    public ScrollAnimation scrollAnimationForward;
    public ScrollAnimation scrollAnimationBackward;
    public Swipe swipe;
    private float sizeY;

    void Awake()
    {
        ger = GameObject.Find("ger option");
        ruleBookEngResource = Resources.LoadAll<GameObject>("ht Rule Book Eng");
        ruleBookGerResource = Resources.LoadAll<GameObject>("ht Rule Book Ger");
        panel = GameObject.Find("ht Panel");
        conatinerRectTransform = panel.GetComponent<RectTransform>();
        scrollRect = panel.GetComponent<ScrollRect>();
        menuResolution = GameObject.Find("Menu Resolution").GetComponent<RectTransform>();
        

    }

	void OnMouseUp () {

        // Both flags are set on each click, so coming from building cards clears that mode.
        swipe.isRuleBook = true;
        swipe.isBuildingCards = false;
        scrollAnimationForward.isBuildingCards = false;
        scrollAnimationBackward.isBuildingCards = false;
        scrollAnimationForward.isRuleBook = true;
        scrollAnimationBackward.isRuleBook = true;

        ruleBookResource = ruleBookEngResource;

        foreach (GameObject Page in ruleBookResource)
        {
            page = Instantiate(Page);
            page.transform.SetParent(panel.transform);
            pageRectTransform = page.GetComponent<RectTransform>();
            pageRectTransform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            

            if (page.name.Contains("0"))
            {
                sizeY = pageRectTransform.sizeDelta.y;
                pageRectTransform.localPosition = new Vector3(0, 0, 0);
                scrollRect.content = page.GetComponent<RectTransform>();

            }
            else
            {
                // Pages other than the start page are hidden to the side, not destroyed; the ht
                // Panel cleanup removes them all together.
                pageRectTransform.localPosition = new Vector3(110, 0, 0);
                page.gameObject.SetActive(false);
            }

            foreach (Transform child in page.transform)
            {
                // Children without an Image, and menus with equal x and y scale, are left as they
                // are.
                if (child.gameObject.GetComponent<Image>() != null)
                {

                    // Wider than tall: if x is above 1, the child's x is divided by it, e.g. menu
                    // (1.25, 1) turns x 1 into 0.8. Otherwise x is multiplied by the smaller y,
                    // e.g. menu (1, 0.8) gives 0.8.
                    if (menuResolution.localScale.x > menuResolution.localScale.y)
                    {
                        if (menuResolution.localScale.x > 1)
                        {
                            child.localScale = new Vector3((child.localScale.x) / (menuResolution.localScale.x), child.localScale.y, child.localScale.z);
                        }
                        else
                        {
                        child.localScale = new Vector3((child.localScale.x) * (menuResolution.localScale.y), child.localScale.y, child.localScale.z);
                        }
                    }
                    else if (menuResolution.localScale.x < menuResolution.localScale.y)
                    {
                        // Mirrors the branch above with x and y swapped, e.g. menu scale (1, 1.25)
                        // divides y by 1.25.
                        if (menuResolution.localScale.y > 1)
                        {
                            child.localScale = new Vector3(child.localScale.x, (child.localScale.y) / (menuResolution.localScale.y), child.localScale.z);
                        }
                        else
                        {
                        child.localScale = new Vector3(child.localScale.x, (child.localScale.y) * (menuResolution.localScale.x), child.localScale.z);
                        }
                    }
                }
            }

    }
	}
}
