/*
 * On click, instantiates the English specialist-card prefab under the ht Panel at the origin,
 * scaled to a tenth. It makes the copy the ScrollRect content and divides each Image child's scale
 * by the menu's scale on all three axes.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadSpecialistCards : MonoBehaviour {

    private GameObject specialistCardsResourcesGer;
    private GameObject specialistCardsResourcesEng;
    private GameObject specialistCards;
    private GameObject ger;

    private GameObject panel;
    private RectTransform panelRectTransform;
    private RectTransform menuResolution;
    private ScrollRect scrollRect;

    // Use this for initialization
    void Awake()
    {
        ger = GameObject.Find("ger option");
        specialistCardsResourcesGer = Resources.Load<GameObject>("ht specialist cards ger");
        specialistCardsResourcesEng = Resources.Load<GameObject>("ht specialist cards eng");
        panel = GameObject.Find("ht Panel");
        panelRectTransform = panel.GetComponent<RectTransform>();
        scrollRect = panel.GetComponent<ScrollRect>();
        menuResolution = GameObject.Find("Menu Resolution").GetComponent<RectTransform>();
    }
	// Use this for initialization
	void Start () {
	
	}
	
    void OnMouseUp()
    {
        // Unlike the page loaders, sets no mode flags on the swipe or scroll animations.
        specialistCards = Instantiate(specialistCardsResourcesEng);
        specialistCards.transform.SetParent(panel.transform);
        specialistCards.transform.localPosition = new Vector3(0, 0, 0);
        specialistCards.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        scrollRect.content = specialistCards.GetComponent<RectTransform>();
       

        foreach (Transform child in specialistCards.transform)
        {
            if (child.gameObject.GetComponent<Image>() != null)
            {
                // Unlike the building and rule-book loaders, every axis is divided, even when the
                // menu scale is uniform: menu (2, 2, 1) halves x and y and leaves z.
                child.localScale = new Vector3((child.localScale.x) / (menuResolution.localScale.x), (child.localScale.y) / (menuResolution.localScale.y), (child.localScale.z) / (menuResolution.localScale.z));
                
            }
        }
    }
}
