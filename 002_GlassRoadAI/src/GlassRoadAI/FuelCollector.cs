/*
 * A specialist costing 1 WATER whose first ability gains COAL equal to the specialists still in
 * hand and whose second gains 2 WOOD through the default handling.
 */
using System.Collections.Generic;
using System;

namespace GlassRoadAI
{
    public class FuelCollector : Specialist
    {
        public FuelCollector()
        {
            cost.goods[Goods.WATER] = 1;
            equivalentAbilities = false;
            ability1Gain.goods[Goods.WOOD] = 2;
        }

        public override void performAbility(GameState gs, int ability, List<GameState> dest)
        {
            if (ability == 0)
            {
                GameState newGS = GameState.getInstance(gs);
                if (needToPay(gs))
                    pay(newGS);
                newGS.performedActions.Add("spa:" + (1 + ability));
                // Counted on newGS after any payment; 3 specialists in hand give 3 COAL, an empty
                // hand gives none.
                newGS.player.wheels.gain(Goods.COAL, newGS.player.specialistsInHand.Count);
                dest.Add(newGS);
            }
            else
            {
                base.performAbility(gs, ability, dest);
            }
        }
    }
}
