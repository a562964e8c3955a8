/*
 * A building costing 2 CLAY, fixedPoint 0, whose ability costs 1 GROVE and gains 2 WOOD and 1
 * FOOD.
 */
namespace GlassRoadAI
{
    public class TreeNursery : ProcessingBuilding
    {
        public TreeNursery()
        {
            cost.goods[Goods.CLAY] = 2;
            fixedPoint = 0;
            abilityCost.goods[Goods.GROVE] = 1;
            abilityGain.goods[Goods.WOOD] = 2;
            abilityGain.goods[Goods.FOOD] = 1;
        }
    }
}
