/*
 * After a click and a one-second wait, hides the three statistics tables, turns the gear collider
 * back on and puts the menu canvas at sorting order 10. It destroys the row objects in the grid,
 * puts the container back at the local position saved in Start, and resets the line sizes under
 * the single-player table to the size saved in Awake.
 */
using UnityEngine;
using System.Collections;

public class ResetStatisticsData : MonoBehaviour {

    // Find all tables
    private GameObject tableOne, tableTwo, tableFour;
    private Vector2 lineLength;
    private GameObject grid, container;
    private Vector3 containerPosition;
    private PolygonCollider2D gear;
    private Canvas menuCanvas;

	private void Awake()
    {
            // Finds GameObjects table one two and four
        tableOne = GameObject.Find("1_table");
        tableTwo = GameObject.Find("2_table");
        tableFour = GameObject.Find("4_table");
        // The size of "1_line" is captured once, before any resizing, as the value to restore
        // later.
        lineLength = GameObject.Find("1_line").GetComponent<RectTransform>().sizeDelta;
        menuCanvas = GameObject.Find("Menu Resolution").GetComponent<Canvas>();
    }

    // Use this for initialization
    void Start () {
        grid = GameObject.Find("st Grid");
        container = GameObject.Find("st Container");
        // Copies the container's starting local position so that reset can return the scroll to
        // it.
        containerPosition = new Vector3(container.transform.localPosition.x, container.transform.localPosition.y, container.transform.localPosition.z);
        gear = GameObject.Find("gears").GetComponent<PolygonCollider2D>();
    }

    private void OnMouseUp()
    {
        StartCoroutine(waitThanDestroy());
    }

    private IEnumerator waitThanDestroy()
    {
        yield return new WaitForSeconds(1);


        // Sets tables not visible
        tableOne.SetActive(false);
        tableTwo.SetActive(false);
        tableFour.SetActive(false);
        gear.enabled = true;
        menuCanvas.sortingOrder = 10;
        // Destory all children inside of grid
        foreach (Transform child in grid.transform)
        {
            Destroy(child.gameObject, 0); ;
            // This sits inside the loop, so the position is restored only when the grid has at
            // least one child.
            container.transform.localPosition = containerPosition;
        }

        // Only direct children of tableOne whose names contain "_line" are reset.
        foreach (Transform child in tableOne.transform)
        {
            if (child.name.Contains("_line"))
            {
                child.gameObject.GetComponent<RectTransform>().sizeDelta = lineLength;
                Debug.Log("1");
            }
        }

    }
}
