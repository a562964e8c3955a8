/*
 * Locks a ScrollRect drag to one axis, chosen from the drag's movement early in each gesture, and
 * frees both axes again when the drag ends.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SetDirectionOfSwipe : MonoBehaviour, 
    IDragHandler, IEndDragHandler
{
    private int counter;

    public void Awake()
    {
        counter = 0;
    }
    public void OnDrag(PointerEventData data)
    {
        // Only the sixth OnDrag event decides: whichever of its x or y delta is larger wins, and
        // later events leave the lock alone because counter keeps rising.
        if(counter == 5)
        {
            //start moving horizontally
            if (Mathf.Abs(data.delta.x) > Mathf.Abs(data.delta.y))
            {
                gameObject.GetComponent<ScrollRect>().vertical = false;
                gameObject.GetComponent<ScrollRect>().horizontal = true;
            }
            //start moving vertically
            else
            {
                gameObject.GetComponent<ScrollRect>().vertical = true;
                gameObject.GetComponent<ScrollRect>().horizontal = false;
            }
        }

        counter++;
        
    }
    public void OnEndDrag(PointerEventData data)
    {
        gameObject.GetComponent<ScrollRect>().vertical = true;
        gameObject.GetComponent<ScrollRect>().horizontal = true;
        counter = 0;
    }
}
