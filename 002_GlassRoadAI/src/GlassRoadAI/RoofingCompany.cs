/*
 * A building costing 1 GLASS and 3 CLAY with fixedPoint 3; its performAbility override adds no
 * states to dest.
 */
using System.Collections.Generic;

namespace GlassRoadAI
{
    public class RoofingCompany : ProcessingBuilding
    {
        public RoofingCompany()
        {
            cost.goods[Goods.GLASS] = 1;
            cost.goods[Goods.CLAY] = 3;
            fixedPoint = 3;
        }

        public override void performAbility(GameState gs, List<GameState> dest)
        {
        }
    }
}
