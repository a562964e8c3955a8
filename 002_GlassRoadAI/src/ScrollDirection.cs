/*
 * Caches the ScrollRect of "st Panel" at Awake and logs this object's name on each drag event it
 * receives.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollDirection : MonoBehaviour, IDragHandler {

    private GameObject panel; // Panel gameobject
    private ScrollRect panelScrollRect; // Panel ScrollRect

    private void Awake()
    {
        panel = GameObject.Find("st Panel");
        panelScrollRect = panel.GetComponent<ScrollRect>();
    }

    public void OnDrag (PointerEventData data)
    {
        Debug.Log("Currently dragging " + name);
    }

}
