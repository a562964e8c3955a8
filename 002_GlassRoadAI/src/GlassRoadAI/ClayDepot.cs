/*
 * ClayDepot costs 1 clay and 1 brick and scores 2 points. Its ability yields one child that gains
 * 2 clay for each empty orthogonal neighbour of the depot on the parent's landscape.
 */
using System;
using System.Collections.Generic;

namespace GlassRoadAI
{
    public class ClayDepot : ImmediateBuilding
    {
        public ClayDepot() : base()
        {
            cost.goods[Goods.CLAY] = 1;
            cost.goods[Goods.BRICK] = 1;
            fixedPoint = 2;
        }
        
        public override void performAbility(GameState gs, List<GameState> dest)
        {
            GameState child = GameState.getInstance(gs);
            child.performedActions.Add(abilityAbbr + ":" + this.GetType().ToString().Split('.')[1]);
            Landscape l = gs.player.landscape;
            // Throws if the depot is not on the landscape.
            int[] pos = findMyselfOnLandscape(l);
            int r1 = pos[0];
            int c1 = pos[1];
            int count = 0;
            // Only neighbours on the grid are checked, so an edge cell checks three and a corner
            // two. Example: a corner depot with one empty neighbour gives 2 clay; four empty
            // neighbours give 8.
            if (r1 > 0 && l.buildings[r1 - 1, c1] == null)
            {
                count++;
            }
            if (r1 < l.height - 1 && l.buildings[r1 + 1, c1] == null)
            {
                count++;
            }
            if (c1 > 0 && l.buildings[r1, c1 - 1] == null)
            {
                count++;
            }
            if (c1 < l.width - 1 && l.buildings[r1, c1 + 1] == null)
            {
                count++;
            }
            child.player.wheels.gain(Goods.CLAY, 2 * count);
            dest.Add(child);
        }
    }
}
