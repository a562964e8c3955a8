/*
 * A specialist costing 1 FOREST whose first ability gains 1 WOOD through the default handling and
 * whose second builds a building from the board; both are offered at once.
 */
using System.Collections.Generic;

namespace GlassRoadAI
{
    public class Carpenter : Specialist
    {
        public Carpenter()
        {
            equivalentAbilities = false;
            cost.goods[Goods.FOREST] = 1;
            ability0Gain.goods[Goods.WOOD] = 1;
        }

        public override void performAbility(GameState gs, int ability, List<GameState> dest)
        {
            if (ability == 0)
            {
                base.performAbility(gs, ability, dest);
            }
            else
            {
                buildBuilding(gs, 1, dest);
            }
        }
    }
}
