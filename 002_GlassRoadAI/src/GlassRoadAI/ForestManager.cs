using System.Collections.Generic;

namespace GlassRoadAI
{
    /// <summary>
    /// Ability 1 gives goods 5 and 11; ability 2 adds good-11 tile count to wheel slot 2 or 5.
    /// </summary>
    public class ForestManager : Specialist
    {
        public ForestManager()
        {
            equivalentAbilities = false;
            ability0Gain.goods[5] = 1;
            ability0Gain.goods[11] = 1;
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
                // Counted on gs, before this action touched the clone.
                int forests = gs.player.landscape.countGood(11);
                newGS.player.wheels.gain(2, forests);
                newGS2.player.wheels.gain(5, forests);
                dest.Add(newGS);
                dest.Add(newGS2);
            }
        }
    }
}
