/*
 * One second after a click, re-enables the gears collider, zeroes the counters of both scroll
 * animations and the swipe, clears the swipe's two mode flags, and destroys every child of the ht
 * Panel, emptying whatever the loaders placed there.
 */
using UnityEngine;
using System.Collections;

public class DeleteHowtosContent : MonoBehaviour {
     
    private GameObject panel;
    private Vector3 panelPosition;
    private PolygonCollider2D gear;
    public ScrollAnimation forward;
    public ScrollAnimation backward;
    public Swipe swipe;


    // Use this for initialization
    void Start () {
      
        panel = GameObject.Find("ht Panel");
        gear = GameObject.Find("gears").GetComponent<PolygonCollider2D>();
       
    }
	
	
	void OnMouseUp()
    {
        StartCoroutine(waitThanDestroy());
        
       
    }
    IEnumerator waitThanDestroy()
    {
        yield return new WaitForSeconds(1f);
        gear.enabled = true;
        forward.counter = 0;
        backward.counter = 0;
        swipe.isBuildingCards = false;
        swipe.isRuleBook = false;
        swipe.counter = 0; 
        // Destroy only takes effect at the end of the frame, so removing children here does not
        // disturb the enumeration.
        foreach (Transform child in panel.transform)
        {

            Destroy(child.gameObject);

        }

    }
}
