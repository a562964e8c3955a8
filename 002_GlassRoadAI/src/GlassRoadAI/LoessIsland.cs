/*
 * LoessIsland costs 2 sand and is worth 1 point. Its ability yields one child gaining 2 clay per
 * Pond orthogonally next to the island on the parent's landscape.
 */
using System;
using System.Collections.Generic;

namespace GlassRoadAI
{
    public class LoessIsland : ImmediateBuilding
    {
        public LoessIsland() : base()
        {
            cost.goods[Goods.SAND] = 2;
            fixedPoint = 1;
        }
        
        public override void performAbility(GameState gs, List<GameState> dest)
        {
            GameState child = GameState.getInstance(gs);
		    child.performedActions.Add(abilityAbbr + ":" + this.GetType().ToString().Split('.')[1]);
            Landscape l = gs.player.landscape;
            // Throws if the island is not on the landscape.
            int[] pos = findMyselfOnLandscape(l);
            int r1 = pos[0];
            int c1 = pos[1];
            int count = 0;
            // Off-grid neighbours are skipped and empty cells are checked before GetType. Example:
            // Ponds above and to the left give 4 clay; with no Pond the child is still added, with
            // no gain.
            if (r1 > 0 && l.buildings[r1 - 1, c1] != null && l.buildings[r1 - 1, c1].GetType() == typeof(Pond))
            {
                count++;
            }
            if (r1 < l.height - 1 && l.buildings[r1 + 1, c1] != null && l.buildings[r1 + 1, c1].GetType() == typeof(Pond))
            {
                count++;
            }
            if (c1 > 0 && l.buildings[r1, c1 - 1] != null && l.buildings[r1, c1 - 1].GetType() == typeof(Pond))
            {
                count++;
            }
            if (c1 < l.width - 1 && l.buildings[r1, c1 + 1] != null && l.buildings[r1, c1 + 1].GetType() == typeof(Pond))
            {
                count++;
            }
            child.player.wheels.gain(Goods.CLAY, 2 * count);
            dest.Add(child);
        }
    }
}
