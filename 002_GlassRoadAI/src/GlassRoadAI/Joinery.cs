/*
 * A building costing 1 GLASS and 3 CLAY, fixedPoint 2, whose ability costs 1 WOOD and 1 FOREST and
 * gains 4 FOOD.
 */
namespace GlassRoadAI
{
    public class Joinery : ProcessingBuilding
    {
        public Joinery()
        {
            cost.goods[Goods.GLASS] = 1;
            cost.goods[Goods.CLAY] = 3;
            fixedPoint = 2;
            abilityCost.goods[Goods.WOOD] = 1;
            abilityCost.goods[Goods.FOREST] = 1;
            abilityGain.goods[Goods.FOOD] = 4;
        }
    }
}
