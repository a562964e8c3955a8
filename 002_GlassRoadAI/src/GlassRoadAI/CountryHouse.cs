/*
 * CountryHouse costs 2 wood, 1 glass and 1 brick and is worth 4 points. Its ability override adds
 * no child state, so it offers no move.
 */
using System.Collections.Generic;

namespace GlassRoadAI
{
    public class CountryHouse : ImmediateBuilding
    {
        public CountryHouse() : base()
        {
            cost.goods[Goods.WOOD] = 2;
            cost.goods[Goods.GLASS] = 1;
            cost.goods[Goods.BRICK] = 1;
            fixedPoint = 4;
        }

        public override void performAbility(GameState gs, List<GameState> dest)
        {
        }
    }
}
