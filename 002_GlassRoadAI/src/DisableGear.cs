/*
 * On click, switches off the gears collider that the ht Panel cleanup turns back on.
 */
using UnityEngine;

public class DisableGear : MonoBehaviour {
    private PolygonCollider2D gear;
    void Awake ()
    {
         gear = GameObject.Find("gears").GetComponent<PolygonCollider2D>();
    }
    void OnMouseUp()
    {
        if (gear.enabled == true)
        {
            gear.enabled = false;
        }
       
    }
    
}
