/*
 * A specialist with no cost set whose first ability gains 1 WOOD and 1 GROVE and whose second
 * branches into two states gaining FOOD or WOOD, one per GROVE in the landscape.
 */
using System.Collections.Generic;

namespace GlassRoadAI
{
    public class ForestManager : Specialist
    {
        public ForestManager()
        {
            equivalentAbilities = false;
            ability0Gain.goods[Goods.WOOD] = 1;
            ability0Gain.goods[Goods.GROVE] = 1;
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
                if ((this.needToPay(gs)) == true)
                    pay(newGS);

                newGS.performedActions.Add("spa:" + (1 + ability));
                GameState newGS2 = GameState.getInstance(newGS);
                // Counted on gs before the action, so with 2 groves the branches gain 2 FOOD or 2
                // WOOD.
                int groves = gs.player.landscape.countGood(Goods.GROVE);
                newGS.player.wheels.gain(Goods.FOOD, groves);
                newGS2.player.wheels.gain(Goods.WOOD, groves);
                dest.Add(newGS);
                dest.Add(newGS2);
            }
        }
    }
}
