/*
 * Immediate building costing 1 water, fixedPoint 1, whose ability clones the state and grants 2
 * wood for each pond orthogonally next to it.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class SandIsland : ImmediateBuilding
    {
        public SandIsland() : base(){
            cost.goods[Settings.WATER] = 1;
            fixedPoint = 1;
        }

        public override void performAbility (GameState gs, System.Collections.Generic.List<GameState> dest)
        {
            GameState resultGs = GameState.getInstance(gs);
            resultGs.performedActions.Add(abilityAbbr + ":" + GetType().ToString().Split('.')[1]);
            // Neighbours are read from the source state's landscape; only reads happen here, and
            // the clone starts identical, so the count matches what the clone would give.
            Landscape l = gs.player.landscape;
            int[] pos = findMyselfOnLandscape(l);
            int r = pos[0];
            int c = pos[1];
            int numPonds = 0;
            if (r > 0)
            {
                if (l.buildings[r - 1, c] != null)
                { 
                    // An exact type match is required, so only cells holding exactly a Pond count
                    // and any subclass of Pond would not; empty cells are skipped before GetType
                    // is called.
                    if (l.buildings[r - 1, c].GetType() == typeof(Pond))
                    {
                        numPonds++;
                    }
                }
            }
            if (r < l.height - 1)
            {
                if (l.buildings[r + 1, c] != null)
                { 
                    if (l.buildings[r + 1, c].GetType() == typeof(Pond))
                    {
                    numPonds++;
             }
            }
            }
            if (c > 0)
            {
                if (l.buildings[r, c - 1] != null)
                {
                    if (l.buildings[r, c - 1].GetType() == typeof(Pond))
                    {
                         numPonds++;
                    }
                }
            }
            if (c < l.width - 1)
            {
                if (l.buildings[r, c + 1] != null)
                { 
                    if (l.buildings[r, c + 1].GetType() == typeof(Pond))
                    {
                        numPonds++;
                    }
                }
            }
            // With four possible neighbours the gain ranges from 0 to 8 wood, e.g. 2 adjacent
            // ponds give 4; with none the tagged clone is still added.
            resultGs.player.wheels.gain(Settings.WOOD, 2 * numPonds);
            dest.Add(resultGs);
        }
    }
}
