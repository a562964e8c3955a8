/*
 * A specialist with no cost set whose first ability gains 1 POND and whose second branches into
 * two states gaining SAND or WATER, one per POND in the landscape.
 */
using System.Collections.Generic;

namespace GlassRoadAI
{
    public class PondBuilder : Specialist
    {
        public PondBuilder()
        {
            equivalentAbilities = false;
            ability0Gain.goods[Goods.POND] = 1;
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
                // Counted on gs before the action; 3 ponds give 3 SAND or 3 WATER, and no ponds
                // give nothing.
                int reeds = gs.player.landscape.countGood(Goods.POND);
                newGS.player.wheels.gain(Goods.SAND, reeds);
                newGS2.player.wheels.gain(Goods.WATER, reeds);
                dest.Add(newGS);
                dest.Add(newGS2);
            }
        }
    }
}
