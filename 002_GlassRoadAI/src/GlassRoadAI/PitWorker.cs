/*
 * A specialist with no cost set whose first ability gains 1 PIT and 1 CLAY and whose second
 * branches into two states gaining SAND or CLAY, one per PIT in the landscape.
 */
using System.Collections.Generic;

namespace GlassRoadAI
{
    public class PitWorker : Specialist
    {
        public PitWorker()
        {
            equivalentAbilities = false;
            ability0Gain.goods[Goods.PIT] = 1;
            ability0Gain.goods[Goods.CLAY] = 1;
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
                // Counted on gs before the action; with 2 pits the branches gain 2 SAND or 2 CLAY.
                int peats = gs.player.landscape.countGood(Goods.PIT);
                newGS.player.wheels.gain(Goods.SAND, peats);
                newGS2.player.wheels.gain(Goods.CLAY, peats);
                dest.Add(newGS);
                dest.Add(newGS2);
            }
        }
    }
}
