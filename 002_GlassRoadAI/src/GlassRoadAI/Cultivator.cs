/*
 * A specialist with no cost set whose first ability branches into three states, adding a POND, a
 * PIT or a GROVE to the landscape, and whose second ability builds a building from the board.
 */
using System.Collections.Generic;

namespace GlassRoadAI
{
    public class Cultivator : Specialist
    {
        public Cultivator()
        {
            equivalentAbilities = false;
        }

        public override void performAbility(GameState gs, int ability, List<GameState> dest)
        {
            if (ability == 0)
            {
                GameState newGS = GameState.getInstance(gs);
                if ((this.needToPay(gs)) == true)
                    pay(newGS);

                // Payment and the action label are applied before the copies are taken, so all
                // three candidates carry them.
                newGS.performedActions.Add("spa:" + (1 + ability));
                GameState newGS1 = GameState.getInstance(newGS);
                GameState newGS2 = GameState.getInstance(newGS);
                newGS.player.landscape.buildGood(Goods.POND, 1);
                newGS1.player.landscape.buildGood(Goods.PIT, 1);
                newGS2.player.landscape.buildGood(Goods.GROVE, 1);
                dest.Add(newGS);
                dest.Add(newGS1);
                dest.Add(newGS2);
            }
            else
            {
                buildBuilding(gs, 1, dest);
            }
        }
    }
}
