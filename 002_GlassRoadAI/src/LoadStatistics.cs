/*
* This script reads data inside of Resources.
* Then it works data if it needs sorting etc. 
*/

using UnityEngine;
using System.Collections;
using System.IO;
using System;

/// <summary>
/// Holds the state of one statistics view: which table is shown, the rows read from the stats file,
/// and the container and grid sizes built from them.
/// </summary>
public class LoadStatistics : MonoBehaviour
{

    // global variales
    private int positionOfWinnersScore;
    /// <summary>
    /// Parsed score fields of rows j and j+1 during one comparison in sortingData.
    /// </summary>
    private float iInt; // helper to sorting data
    private float iPlusOneInt; // helper to sorting data
    /// <summary>
    /// Starts at 153 in Awake and grows by one grid cell height per line in readData. setTable uses
    /// it and then puts it back to 153. Example: three lines with a 100 high cell give 453.
    /// </summary>
    private float containerHeight;
    private float tableWidth;

    private string line; // readin line by line
    private string[] data; // splitted data
    private object tmp; // when sorting
    /// <summary>
    /// Each entry is one raw line of the stats file with its fields separated by '_'. Rows are
    /// sorted by the field at positionOfWinnersScore.
    /// </summary>
    private System.Collections.ArrayList rows; // includes data in this order {winnersScore, rank, time,amountOfBoards} 
    private TextAsset sr; // readed text
    private string testText;
    private Vector2 tableSize;
    // GameObjects
    private GameObject sortedRow;
    private GameObject grid;
    private GameObject rowResource;
    private GameObject row;
    private GameObject tableOne, tableTwo,tableFour, table;


    // RectTransforms
    private RectTransform gridRectTransform;
    private RectTransform tableRectTransform;
    private RectTransform containerRectTransform;


    // LayoutGroups
    private UnityEngine.UI.GridLayoutGroup gridLayout;

    // UI
    private RectTransform panel;

    // Streams
    private StreamReader fileReader;
        /// <summary>
        /// Activator sets this true on each click; setMode sets it false when the stats file does
        /// not exist, and that skips the remaining steps.
        /// </summary>
        private bool OK;
    /// <summary>
    /// setMode checks these flags in this order and the first true one wins. If none is true, the
    /// file name stays empty and the path is only the folder plus "/".
    /// </summary>
    public bool singlePlayer, twoPlayer, threePLayer;

    /// <summary>
    /// Looks up scene objects by exact name; if one is missing, Find returns null and the
    /// GetComponent calls here throw.
    /// </summary>
    private void Awake()
    {
        // Finds GameObjects table one two and four
        tableOne = GameObject.Find("1_table");
        tableTwo = GameObject.Find("2_table");
        tableFour = GameObject.Find("4_table");

        // Finds grid object
        grid = GameObject.Find("st Grid");

        // Finds panel object
        panel = GameObject.Find("st Panel").GetComponent<RectTransform>();

        // Find container = scrollable object
        containerRectTransform = GameObject.Find("st Container").GetComponent<RectTransform>();

        // Find gird Rect transform object
        gridRectTransform = grid.GetComponent<RectTransform>();

        // Find gird Layout group object
        gridLayout = grid.GetComponent<UnityEngine.UI.GridLayoutGroup>();

        // Hard coded container height
        containerHeight = 153f;
     
    }

    /// <summary>
    /// All three tables start hidden until a click shows one of them through setMode.
    /// </summary>
    private void Start()
    {
        // Set tables silent
        tableOne.SetActive(false);
        tableTwo.SetActive(false);
        tableFour.SetActive(false);
    }

    /// <summary>
    /// Chooses the table, the row prefab, the file name and the score column for the active mode,
    /// then builds the full path and opens fileReader for readData. If the file is missing it
    /// returns early with OK false. Otherwise the per-mode container width is overwritten at the
    /// end by the chosen table's width.
    /// </summary>
    private void setMode()
    {
        // Set contianer position to 0
        Debug.Log("SetMode");
        containerRectTransform.anchoredPosition = new Vector3(0, 0, 0);
        // Rows of an earlier activation go, as ResetStatisticsData clears them.
        foreach (Transform child in grid.transform)
        {
            Destroy(child.gameObject);
        }
        string str = String.Empty;
        if (singlePlayer)
        {
            containerRectTransform.sizeDelta = new Vector2(2900, 500);
            tableOne.SetActive(true);
            tableTwo.SetActive(false);
            tableFour.SetActive(false);
            // Single-player rows keep the score in the second '_' field; the other modes use the
            // first.
            positionOfWinnersScore = 1;
            table = tableOne;
            rowResource = Resources.Load<GameObject>("rowSingle");
            str = "OnePlayerStats.txt";
        }
        else if (twoPlayer)
        {
            containerRectTransform.sizeDelta = new Vector2(2280, 500);
            tableOne.SetActive(false);
            tableTwo.SetActive(true);
            tableFour.SetActive(false);
            positionOfWinnersScore = 0;
            sr = Resources.Load("two_player_mode_scores") as TextAsset;
            table = tableTwo;
            rowResource = Resources.Load<GameObject> ("rowTwo");
            str = "TwoPlayerStats.txt";
        }
        else if (threePLayer)
        {
            containerRectTransform.sizeDelta = new Vector2(3550, 500);
            tableOne.SetActive(false);
            tableTwo.SetActive(false);
            tableFour.SetActive(true);
            positionOfWinnersScore = 0;
            sr = Resources.Load("three_four_player_scores") as TextAsset;
            table = tableFour;
            rowResource = Resources.Load<GameObject>("rowFour");
            str = "ThreeFourPlayerStats.txt";
        }
        // Mobile players read from persistentDataPath and all others from dataPath, e.g.
        // "OnePlayerStats.txt" becomes persistentDataPath + "/OnePlayerStats.txt".
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            str = Application.persistentDataPath + "/" + str;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            str = Application.persistentDataPath + "/" + str;
        }
        else
        {
            str = Application.dataPath + "/" + str;
        }
        if (File.Exists(str))
        {
            fileReader = new StreamReader(str); // Normally this is path
        }
        else {
            OK = false;
            return;
        }

        // resizes grid object size x and sets it same as table object sets size x value
        gridRectTransform.sizeDelta = new Vector2(
            table.GetComponent<RectTransform>().sizeDelta.x, 100.0f);
        // Each cell is as wide as the table and 100 high; readData adds this height per line.
        gridLayout.cellSize = new Vector2(table.GetComponent<RectTransform>().sizeDelta.x, 100.0f);
        tableRectTransform = table.GetComponent<RectTransform>();
        //get container height
        containerRectTransform.sizeDelta = new Vector2(tableRectTransform.sizeDelta.x, containerHeight);
    }

    /// <summary>
    /// Reads until ReadLine returns null and adds every line, blank ones included, as a row. It
    /// then closes the reader, so a new setMode call must run before readData can read again.
    /// </summary>
    private void readData()
    {
        // Read and add data to list to formating
        Debug.Log("RD");
        rows = new System.Collections.ArrayList();
        while ((line = fileReader.ReadLine()) != null)
        {
            Debug.Log(line);
            rows.Add(line);
            containerHeight += gridRectTransform.sizeDelta.y;
        }
        fileReader.Close();
    }

    /// <summary>
    /// Sets the container height to containerHeight plus a quarter cell. The column lines under the
    /// table's first child get width 6 and height containerHeight minus half a cell. Example: 3
    /// rows with 100 cells give 453, so the container is 478 and the lines are 403.
    /// </summary>
    private void setTable()
    {
        // Resize table height
        Debug.Log("ST");
        containerRectTransform.sizeDelta = new Vector2(
            tableRectTransform.sizeDelta.x, containerHeight + (gridRectTransform.sizeDelta.y / 4));
        tableSize = new Vector2(6, containerHeight - (gridRectTransform.sizeDelta.y / 2));
        foreach (Transform child in table.transform.GetChild(0).transform)
        {
            child.gameObject.GetComponent<RectTransform>().sizeDelta = tableSize;
        }
        containerHeight = 153f;
    }

    /// <summary>
    /// Bubble sort in descending score order, with rows.Count passes over adjacent pairs. Example:
    /// scores 5 then 9 compare 5 &lt; 9, so they swap to 9, 5. Equal scores are not swapped, so
    /// they keep their file order.
    /// </summary>
    private void sortingData()
    {
        // sorting table 
        Debug.Log("SD");
        for (int i = 0; i < rows.Count; i++)
        {
            for (int j = 0; j < rows.Count - 1; j++)
            {
                iInt = float.Parse(rows[j].ToString().Split('_')[positionOfWinnersScore]);
                iPlusOneInt = float.Parse(rows[j + 1].ToString().Split('_')[positionOfWinnersScore]);
                if (iInt < iPlusOneInt)
                {
                    tmp = rows[j + 1];
                    rows[j + 1] = rows[j];
                    rows[j] = tmp;
                }
            }
        }
    }

    /// <summary>
    /// Creates one prefab per sorted row. Child 0 gets the rank i+1 and child j+1 gets field j, so
    /// the prefab needs one more Text child than a row has fields.
    /// </summary>
    private void placeToTable()
    {
        // Instantiate for each rows -> parse string data to int values -> then text fields
        Debug.Log("PTT");
        for (int i = 0; i < rows.Count; i++)
        {
            row = Instantiate(rowResource);
            // SetParent keeps the world transform by default, which can change the local scale, so
            // the scale is reset to 1 next.
            row.transform.SetParent(grid.transform);
            row.transform.localScale = new Vector3(1, 1, 1);
            row.name = row.name + "_" + i;
            data = rows[i].ToString().Split('_');
            
            row.transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Text>().text = (i + 1).ToString();
            for (int j = 0; j < data.Length; j++)
            {
                row.transform.GetChild(j + 1).gameObject.GetComponent<UnityEngine.UI.Text>().text = data[j];
            }
        }
    }

    /// <summary>
    /// Unity calls this on mouse release over this object's collider and starts the whole load
    /// sequence.
    /// </summary>
    void OnMouseUp()
    {
        StartCoroutine(Activator());
    }

    /// <summary>
    /// The order matters. setMode opens the reader, readData grows containerHeight, and setTable
    /// uses it and resets it. Sorting comes before placeToTable so that the ranks follow the
    /// scores.
    /// </summary>
    IEnumerator Activator()
    {
        OK = true;
        Debug.Log("Activator");
        yield return new WaitForSeconds(0.5f);
        setMode();
        yield return new WaitForSeconds(0.1f);
        if (OK)
        {
            readData();
            yield return new WaitForSeconds(0.1f);
            setTable();
            yield return new WaitForSeconds(0.1f);
            sortingData();
            yield return new WaitForSeconds(0.1f);
            placeToTable();
        }
    }
}
