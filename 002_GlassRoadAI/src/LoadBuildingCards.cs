/*
 * On click, puts the swipe handler and both scroll animations into building-card mode. It then
 * instantiates every English building-card page under the ht Panel at a tenth scale. The page
 * whose name contains 0 sits at the origin and becomes the ScrollRect content. Every other page is
 * placed 110 units to the right and hidden, so only one shows at first. Image children are then
 * stretched to offset the menu's uneven scale.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class LoadBuildingCards : MonoBehaviour
{
    private GameObject[] buildingCardsResource;
    private GameObject[] buildingCardsEngResource;
    private GameObject[] buildingCardsGerResource;
    private GameObject page;
    private GameObject ger;

    private GameObject panel;
    private RectTransform pageRectTransform;
    private RectTransform conatinerRectTransform;
    private ScrollRect scrollRect;
    public ScrollAnimation scrollAnimationForward;
    public ScrollAnimation scrollAnimationBackward;
    public Swipe swipe;
    private float sizeY;
    private RectTransform menuResolution;

    // Use this for initialization
    void Awake()
    {
        ger = GameObject.Find("ger option");
        buildingCardsEngResource = Resources.LoadAll<GameObject>("ht buildings eng");
        buildingCardsGerResource = Resources.LoadAll<GameObject>("ht buildings ger");
        panel = GameObject.Find("ht Panel");
        conatinerRectTransform = panel.GetComponent<RectTransform>();
        scrollRect = panel.GetComponent<ScrollRect>();
        menuResolution = GameObject.Find("Menu Resolution").GetComponent<RectTransform>();

    }

    void Start()
    {

    }

    void OnMouseUp()
    {
        swipe.isBuildingCards = true;
        swipe.isRuleBook = false;
        scrollAnimationForward.isBuildingCards = true;
        scrollAnimationBackward.isBuildingCards = true;
        scrollAnimationForward.isRuleBook = false;
        scrollAnimationBackward.isRuleBook = false;

        buildingCardsResource = buildingCardsEngResource;

        foreach (GameObject Page in buildingCardsResource)
        {
            
            
           page= Instantiate(Page);
           page.transform.SetParent(panel.transform);
            pageRectTransform = page.GetComponent<RectTransform>();
            pageRectTransform.localScale = new Vector3(0.1f, 0.1f, 0.1f);

           
            
            if(page.name.Contains("0"))
            {
                sizeY = pageRectTransform.sizeDelta.y;
                pageRectTransform.localPosition = new Vector3(0, 0, 0);
                scrollRect.content = page.GetComponent<RectTransform>();

            }
            else
            {
                pageRectTransform.localPosition = new Vector3(110, 0, 0);
                page.gameObject.SetActive(false);
            }

          // Only direct children with an Image are adjusted; they are fresh clones, so the
          // division does not build up over repeated clicks.
          foreach(Transform child in page.transform)
          {
                if (child.gameObject.GetComponent<Image>() != null)
                {

                    // Corrects one axis only. If the menu is wider than tall, the child's x is
                    // divided by the menu's y, e.g. menu (2, 0.5) turns x 1 into 2. Equal menu
                    // scales leave the child untouched.
                    if (menuResolution.localScale.x > menuResolution.localScale.y)
                    {

                        child.localScale = new Vector3((child.localScale.x) / (menuResolution.localScale.y), child.localScale.y, child.localScale.z);

                    }
                    else if (menuResolution.localScale.x < menuResolution.localScale.y)
                    {
                        // If taller than wide, y is divided by the menu's x instead, e.g. menu
                        // (0.8, 1) turns y 1 into 1.25.
                        child.localScale = new Vector3(child.localScale.x, (child.localScale.y) / (menuResolution.localScale.x), child.localScale.z);
                    }
                }
          }
            
        }
        
    }
}
