/*
 * A specialist costing 1 COAL whose first ability gains 2 FOOD and whose second gains 1 FOOD per
 * POND in the landscape.
 */
using System.Collections.Generic;

namespace GlassRoadAI
{
    public class FishFarmer : Specialist
    {
        public FishFarmer()
        {
            cost.goods[Goods.COAL] = 1;
            ability0Gain.goods[Goods.FOOD] = 2;
        }

        public override void performAbility(GameState gs, int ability, List<GameState> dest)
        {
            if (ability == 0)
            {
                base.performAbility(gs, ability, dest);
            }
            else
            {
                GameState newGS = GameState.getInstance(gs);
                if (needToPay(gs))
                    pay(newGS);
                newGS.performedActions.Add("spa:" + (1 + ability));
                // Ponds are counted on gs, the state before this action; with 3 ponds this gains 3
                // FOOD.
                newGS.player.wheels.gain(Goods.FOOD, gs.player.landscape.countGood(Goods.POND));
                dest.Add(newGS);
            }
        }
    }
}
