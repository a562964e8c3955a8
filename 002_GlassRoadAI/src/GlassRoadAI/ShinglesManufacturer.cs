/*
 * A building costing 1 WOOD and 3 CLAY with fixedPoint 1; its performAbility override adds no
 * states to dest.
 */
using System.Collections.Generic;

namespace GlassRoadAI
{
    public class ShinglesManufacturer : ProcessingBuilding
    {
        public ShinglesManufacturer()
        {
            cost.goods[Goods.WOOD] = 1;
            cost.goods[Goods.CLAY] = 3;
            fixedPoint = 1;
        }

        public override void performAbility(GameState gs, List<GameState> dest)
        {
        }
    }
}
