/*
 * GroveCourt costs 2 wood and 2 glass and is worth 4 points. Its ability yields one child in which
 * every empty orthogonal neighbour of the court on the child's landscape is filled with a Grove.
 */
using System;
using System.Collections.Generic;

namespace GlassRoadAI
{
    public class GroveCourt : ImmediateBuilding
    {
        public GroveCourt() : base()
        {
            cost.goods[Goods.WOOD] = 2;
            cost.goods[Goods.GLASS] = 2;
            fixedPoint = 4;
        }
        
        public override void performAbility(GameState gs, List<GameState> dest)
        {
            GameState child = GameState.getInstance(gs);
            // The action entry must exist before any planting, since buildGoodAtEmpty appends each
            // placement to the last logged action.
            child.performedActions.Add(abilityAbbr + ":" + this.GetType().ToString().Split('.')[1]);
            Landscape l = child.player.landscape;
            int[] pos = findMyselfOnLandscape(l);
            int r1 = pos[0];
            int c1 = pos[1];
            // Off-grid and occupied neighbours are skipped, so a corner court plants at most two
            // Groves and an inner one up to four.
            if (r1 > 0 && l.buildings[r1 - 1, c1] == null)
            {
                l.buildGoodAtEmpty(Goods.GROVE, r1 - 1, c1);
            }
            if (r1 < l.height - 1 && l.buildings[r1 + 1, c1] == null)
            {
                l.buildGoodAtEmpty(Goods.GROVE, r1 + 1, c1);
            }
            if (c1 > 0 && l.buildings[r1, c1 - 1] == null)
            {
                l.buildGoodAtEmpty(Goods.GROVE, r1, c1 - 1);
            }
            if (c1 < l.width - 1 && l.buildings[r1, c1 + 1] == null)
            {
                l.buildGoodAtEmpty(Goods.GROVE, r1, c1 + 1);
            }
            dest.Add(child);
        }
    }
}
