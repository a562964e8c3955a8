/*
 * A building costing 3 WOOD, 1 CLAY and 1 BRICK, fixedPoint 2, whose ability costs 1 FOOD and
 * gains 2 SAND.
 */
namespace GlassRoadAI
{
    public class SandFactory : ProcessingBuilding
    {
        public SandFactory()
        {
            cost.goods[Goods.WOOD] = 3;
            cost.goods[Goods.CLAY] = 1;
            cost.goods[Goods.BRICK] = 1;
            fixedPoint = 2;
            abilityCost.goods[Goods.FOOD] = 1;
            abilityGain.goods[Goods.SAND] = 2;
        }
    }
}
