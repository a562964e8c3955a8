/*
 * HotSprings costs 2 glass and 2 clay and is worth 4 points. Its ability yields one child that
 * gains 1 coal per water counted on the parent's wheels.
 */
using System;
using System.Collections.Generic;

namespace GlassRoadAI
{
    public class HotSprings : ImmediateBuilding
    {
        public HotSprings() : base()
        {
            cost.goods[Goods.GLASS] = 2;
            cost.goods[Goods.CLAY] = 2;
            fixedPoint = 4;
        }
        
        public override void performAbility(GameState gs, List<GameState> dest)
        {
            GameState child = GameState.getInstance(gs);
            child.performedActions.Add(abilityAbbr + ":" + this.GetType().ToString().Split('.')[1]);
            // Example: 3 water gives 3 coal. With no water the child is still added, with no gain.
            int numWater = gs.player.wheels.countGood(Goods.WATER);
            child.player.wheels.gain(Goods.COAL, numWater);
            dest.Add(child);
        }
    }
}
