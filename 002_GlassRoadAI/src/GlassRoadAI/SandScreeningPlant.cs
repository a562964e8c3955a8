/*
 * A building costing 3 WOOD and 1 BRICK, fixedPoint 2, whose ability costs 1 CLAY and gains 2
 * SAND.
 */
namespace GlassRoadAI
{
    public class SandScreeningPlant : ProcessingBuilding
    {
        public SandScreeningPlant()
        {
            cost.goods[Goods.WOOD] = 3;
            cost.goods[Goods.BRICK] = 1;
            fixedPoint = 2;
            abilityCost.goods[Goods.CLAY] = 1;
            abilityGain.goods[Goods.SAND] = 2;
        }
    }
}
