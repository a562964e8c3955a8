/*
 * A building costing 2 WOOD and 2 BRICK, fixedPoint 3, whose ability costs 1 COAL and gains 2
 * CLAY.
 */
namespace GlassRoadAI
{
    public class Kiln : ProcessingBuilding
    {
        public Kiln()
        {
            cost.goods[Goods.WOOD] = 2;
            cost.goods[Goods.BRICK] = 2;
            fixedPoint = 3;
            abilityCost.goods[Goods.COAL] = 1;
            abilityGain.goods[Goods.CLAY] = 2;
        }
    }
}
