/*
 * A building costing 1 GLASS and 1 CLAY with fixedPoint 2; its performAbility override adds no
 * states to dest.
 */
using System.Collections.Generic;

namespace GlassRoadAI
{
    public class Office : ProcessingBuilding
    {
        public Office()
        {
            cost.goods[Goods.GLASS] = 1;
            cost.goods[Goods.CLAY] = 1;
            fixedPoint = 2;
        }

        public override void performAbility(GameState gs, List<GameState> dest)
        {
        }
    }
}
