/*
 * Boathouse costs 1 wood and 2 clay and is worth 2 points. Its ability skips any ability-cost
 * check and adds one child state in which the player gains 1 coal per Pond tile on the landscape.
 */
using System;
using System.Collections.Generic;

namespace GlassRoadAI
{
    public class Boathouse : ImmediateBuilding
    {
        public Boathouse() : base()
        {
            cost.goods[Goods.WOOD] = 1;
            cost.goods[Goods.CLAY] = 2;
            fixedPoint = 2;
        }
        
        public override void performAbility(GameState gs, List<GameState> dest)
        {
            GameState child = GameState.getInstance(gs);
            child.performedActions.Add(abilityAbbr + ":" + this.GetType().ToString().Split('.')[1]);
            child.consequtiveBuildingAbilities = 1 + gs.consequtiveBuildingAbilities;
            // Ponds are counted on the parent's landscape, so the gain reflects the state before
            // this ability. Example: 2 Pond tiles give 2 coal.
            int numWater = gs.player.landscape.countGood(Goods.POND);
            child.player.wheels.gain(Goods.COAL, numWater);
            dest.Add(child);
        }
    }
}
