/*
 * Immediate building costing 1 brick and 3 wheelbarrow, fixedPoint 4, whose ability clones the
 * state and fills every empty orthogonal neighbour of its cell with a pond.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class WaterTower : ImmediateBuilding
    {
        public WaterTower() : base(){
            cost.goods[Settings.BRICK] = 1;
            cost.goods[Settings.WHEELBARROW] = 3;
            fixedPoint = 4;
        }

        /// <summary>
        /// Finds this building on the clone's landscape, so the ponds are built on the clone and
        /// the source state stays unchanged. Each side is bounds-checked before indexing; an edge
        /// cell has three candidates and a corner two. Occupied cells are left alone, and the clone
        /// is added even if no pond is built.
        /// </summary>
        public override void performAbility (GameState gs, System.Collections.Generic.List<GameState> dest)
        {
            GameState resultGs = GameState.getInstance(gs);
            resultGs.performedActions.Add(abilityAbbr + ":" + GetType().ToString().Split('.')[1]);
            Landscape l = resultGs.player.landscape;
            int[] pos = findMyselfOnLandscape(l);
            int r = pos[0];
            int c = pos[1];
            if (r > 0)
            {
                if (l.buildings[r - 1, c] == null)
                {
                    l.buildGoodAtEmpty(Settings.POND, r - 1, c);
                }
            }
            if (r < l.height - 1)
            {
                if (l.buildings[r + 1, c] == null)
                {
                    l.buildGoodAtEmpty(Settings.POND, r + 1, c);
                }
            }
            if (c > 0)
            {
                if (l.buildings[r, c - 1] == null)
                {
                    l.buildGoodAtEmpty(Settings.POND, r, c - 1);
                }
            }
            if (c < l.width - 1)
            {
                if (l.buildings[r, c + 1] == null)
                {
                    l.buildGoodAtEmpty(Settings.POND, r, c + 1);
                }
            }
            dest.Add(resultGs);
        }
    }
}
