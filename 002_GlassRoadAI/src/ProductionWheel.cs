/*
 * Keyboard shortcuts that change the current player's raw materials directly: each key adds or
 * removes a fixed amount through PlayerRawMaterials and sets canRotate. The player index is reread
 * from PlayerPrefs every frame, so the shortcuts always follow whoever is current.
 */
using UnityEngine;

public class ProductionWheel : MonoBehaviour
{
    public PlayerRawMaterials PRM;
    int Player;

    // Update is called once per frame
    void Update()
    {
        // Every key changes its material by 1 except F, which adds 7 water; V and H remove brick
        // and glass, and the other keys add.
        Player = PlayerPrefs.GetInt("CurrentPlayer");
        if (Input.GetKeyDown(KeyCode.Z))
        {
            PRM.AddBMush(Player, 1);
            PRM.canRotate = true;
        }
        if (Input.GetKeyDown(KeyCode.X))
        {
            PRM.AddBCoal(Player, 1);
            PRM.canRotate = true;
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            PRM.AddClay(Player, 1);
            PRM.canRotate = true;
        }
        if (Input.GetKeyDown(KeyCode.V))
        {
            PRM.RemoveBrick(Player, 1);
            PRM.canRotate = true;
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            PRM.AddBrick(Player, 1);
            PRM.canRotate = true;
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            PRM.AddSand(Player, 1);
            PRM.canRotate = true;
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            PRM.AddGMush(Player, 1);
            PRM.canRotate = true;
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            PRM.AddGCoal(Player, 1);
            PRM.canRotate = true;
        }
        if (Input.GetKeyDown(KeyCode.F))
        {
            PRM.AddWater(Player, 7);
            PRM.canRotate = true;
        }
        if (Input.GetKeyDown(KeyCode.G))
        {
            PRM.AddTree(Player, 1);
            PRM.canRotate = true;
        }
        if (Input.GetKeyDown(KeyCode.H))
        {
            PRM.RemoveGlass(Player, 1);
            PRM.canRotate = true;
        }
    }
}
