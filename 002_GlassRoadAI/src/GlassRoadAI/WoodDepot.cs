/*
 * Immediate building costing 1 brick, fixedPoint 1, whose ability clones the state and grants 2
 * carving for each empty cell orthogonally next to it.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class WoodDepot : ImmediateBuilding
    {
        public WoodDepot() : base(){
            cost.goods[Settings.BRICK] = 1;
            fixedPoint = 1;
        }

        /// <summary>
        /// Empty cells are counted on the source state's landscape, which the clone starts
        /// identical to, and the reward goes to the clone. Out-of-grid sides are never counted, so
        /// the most an edge cell can earn is 6 and a corner 4. Example: an edge cell with two of
        /// its three neighbours empty gives 4 carving; with none empty the tagged clone is still
        /// added.
        /// </summary>
        public override void performAbility (GameState gs, System.Collections.Generic.List<GameState> dest)
        {
            GameState resultGs = GameState.getInstance(gs);
            resultGs.performedActions.Add(abilityAbbr + ":" + GetType().ToString().Split('.')[1]);
            Landscape l = gs.player.landscape;
            int[] pos = findMyselfOnLandscape(l);
            int r = pos[0];
            int c = pos[1];
            int numFreeSpaces = 0;
            if (r > 0)
            {
                if (l.buildings[r-1, c] == null)
                {//top
                    numFreeSpaces++;
                }
            }
            if (r < l.height-1)
            {
                if (l.buildings[r + 1, c] == null)
                {//down
                    numFreeSpaces++;
                }
            }
            if (c > 0)
            {
                if (l.buildings[r, c-1] == null)
                {//left
                    numFreeSpaces++;
                }
            }
            if (c < l.width-1)
            {
                if (l.buildings[r, c+1] == null)
                {//right
                    numFreeSpaces++;
                }
            }
            resultGs.player.wheels.gain(Settings.CARVING, 2 * numFreeSpaces);
            dest.Add(resultGs);
        }
    }
}
