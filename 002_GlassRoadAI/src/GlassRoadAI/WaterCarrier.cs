/*
 * A specialist costing 1 FOOD whose first ability gains 2 WATER and 1 WOOD and whose second gains
 * 2 WATER and 1 SAND.
 */
namespace GlassRoadAI
{
    public class WaterCarrier : Specialist
    {
        public WaterCarrier()
        {
            cost.goods[Goods.FOOD] = 1;
            equivalentAbilities = false;
            ability0Gain.goods[Goods.WATER] = 2;
            ability0Gain.goods[Goods.WOOD] = 1;
            ability1Gain.goods[Goods.WATER] = 2;
            ability1Gain.goods[Goods.SAND] = 1;
        }
    }
}
