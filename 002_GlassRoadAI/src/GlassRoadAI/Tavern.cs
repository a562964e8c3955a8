/*
 * Immediate building costing 1 carving and 1 brick, fixedPoint 0, whose ability neither clones nor
 * tags a state itself: it triggers the abilities of its orthogonal immediate neighbours instead.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class Tavern : ImmediateBuilding
    {
        public Tavern() : base(){
            cost.goods[Settings.CARVING] = 1;
            cost.goods[Settings.BRICK] = 1;
            fixedPoint = 0;
        }

        /// <summary>
        /// Each eligible neighbour gets the same source gs and dest, so its results are separate
        /// branches and are not chained onto one another; what gets added depends entirely on that
        /// neighbour's performAbility. Neighbours that are empty, not IMMEDIATE, or also Taverns
        /// are skipped, and with no eligible neighbour Tavern adds nothing to dest. Excluding other
        /// Taverns matters: two adjacent Taverns would otherwise call each other without end.
        /// </summary>
        public override void performAbility (GameState gs, System.Collections.Generic.List<GameState> dest)
        {
            Landscape l = gs.player.landscape;
            int[] pos = findMyselfOnLandscape(l);
            int r = pos[0];
            int c = pos[1];
            if (r > 0)
            {
                if (l.buildings[r-1, c] != null)
                {//top
                    if (l.buildings[r-1, c].type == BuildingType.IMMEDIATE && l.buildings[r - 1, c].GetType()!=GetType())
                    {
                        l.buildings[r - 1, c].performAbility(gs, dest);
                    }
                }
            }
            if (r < l.height-1)
            {
                if (l.buildings[r + 1, c] != null)
                {//down
                    if (l.buildings[r + 1, c].type == BuildingType.IMMEDIATE && l.buildings[r + 1, c].GetType() != GetType())
                    {
                        l.buildings[r + 1, c].performAbility(gs, dest);
                    }
                }
            }
            if (c > 0)
            {
                if (l.buildings[r,c-1] != null)
                {//left
                    if (l.buildings[r, c - 1].type == BuildingType.IMMEDIATE && l.buildings[r, c - 1].GetType() != GetType())
                    {
                        l.buildings[r, c - 1].performAbility(gs, dest);
                    }
                }
            }
            if (c < l.width-1)
            {
                if (l.buildings[r, c+1] != null)
                {//right
                    if (l.buildings[r, c + 1].type == BuildingType.IMMEDIATE && l.buildings[r, c + 1].GetType() != GetType())
                    {
                        l.buildings[r, c + 1].performAbility(gs, dest);
                    }
                }
            }
        }
    }
}
