/*
 * A specialist costing 1 FOOD whose two abilities both build a building from the board, labeled by
 * ability index.
 */
using System.Collections.Generic;

namespace GlassRoadAI
{
    public class Builder : Specialist
    {
        public Builder()
        {
            cost.goods[Goods.FOOD] = 1;
        }
        public override void performAbility(GameState gs, int ability, List<GameState> dest)
        {
            buildBuilding(gs, ability, dest);
        }
    }
}
