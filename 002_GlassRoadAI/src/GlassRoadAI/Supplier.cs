/*
 * A specialist with no cost set whose first ability branches into six states, each gaining 2 of
 * one good (FOOD, CLAY, WOOD, SAND, WATER or COAL). Its second ability builds a building from the
 * board.
 */
using System.Collections.Generic;

namespace GlassRoadAI
{
    public class Supplier : Specialist
    {
        public Supplier()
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

                // Payment and the action label come before the copies are taken, so all six
                // candidates share them.
                newGS.performedActions.Add("spa:" + (1 + ability));
                GameState newGS1 = GameState.getInstance(newGS);
                GameState newGS2 = GameState.getInstance(newGS);
                GameState newGS3 = GameState.getInstance(newGS);
                GameState newGS4 = GameState.getInstance(newGS);
                GameState newGS5 = GameState.getInstance(newGS);
                // The first state takes the FOOD branch and the five derived ones take the others.
                newGS.player.wheels.gain(Goods.FOOD, 2);
                newGS1.player.wheels.gain(Goods.CLAY, 2);
                newGS2.player.wheels.gain(Goods.WOOD, 2);
                newGS3.player.wheels.gain(Goods.SAND, 2);
                newGS4.player.wheels.gain(Goods.WATER, 2);
                newGS5.player.wheels.gain(Goods.COAL, 2);
                dest.Add(newGS);
                dest.Add(newGS1);
                dest.Add(newGS2);
                dest.Add(newGS3);
                dest.Add(newGS4);
                dest.Add(newGS5);
            }
            else
            {
                buildBuilding(gs, 1, dest);
            }
        }
    }
}
