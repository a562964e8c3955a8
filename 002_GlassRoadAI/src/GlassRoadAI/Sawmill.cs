/*
 * A building costing 1 WOOD, 2 CLAY and 2 BRICK, fixedPoint 2, whose ability costs 1 FOREST and
 * gains 2 WOOD.
 */
namespace GlassRoadAI
{
    public class Sawmill : ProcessingBuilding
    {
        public Sawmill()
        {
            cost.goods[Goods.WOOD] = 1;
            cost.goods[Goods.CLAY] = 2;
            cost.goods[Goods.BRICK] = 2;
            fixedPoint = 2;
            abilityCost.goods[Goods.FOREST] = 1;
            abilityGain.goods[Goods.WOOD] = 2;
        }
    }
}
