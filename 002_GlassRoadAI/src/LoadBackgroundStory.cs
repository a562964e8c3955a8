/*
 * On click, instantiates the background story prefab under the ht Panel at its origin, scaled to a
 * tenth. It then makes the copy the panel's ScrollRect content.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadBackgroundStory : MonoBehaviour {

    private GameObject backgroundStoryResource;
    private GameObject backgroundStory;
    private GameObject ger;
    private GameObject back;

    private GameObject panel;
    private RectTransform panelRectTransform;
    private RectTransform storyRectTransform;
    private ScrollRect scrollRect;


    void Awake()
    {

        ger = GameObject.Find("ger option");
        backgroundStoryResource = Resources.Load<GameObject>("background story");
        panel = GameObject.Find("ht Panel");
        panelRectTransform = panel.GetComponent<RectTransform>();
        scrollRect = panel.GetComponent<ScrollRect>();

    }

    // Use this for initialization
    void Start()
    {

    }

    void OnMouseUp()
    {

        // Children are activated on the loaded prefab itself before cloning, so the copy starts
        // with them active.
        foreach (Transform child in backgroundStoryResource.transform)
        {
            child.active = true;
        }
        backgroundStory = Instantiate(backgroundStoryResource);
        // Assigning parent keeps the world position; the next two lines then set local position
        // and scale.
        backgroundStory.transform.parent = panel.transform;
        backgroundStory.transform.localPosition = new Vector3(0, 0, 0);
        backgroundStory.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        
        scrollRect.content = backgroundStory.GetComponent<RectTransform>();
        
        

    }

}
