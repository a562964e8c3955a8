/*
 * A building costing 1 WOOD, 1 CLAY and 1 BRICK, fixedPoint 1, whose ability costs 1 WATER and 1
 * WOOD and gains 4 COAL.
 */
namespace GlassRoadAI
{
    public class PotashManufacturer : ProcessingBuilding
    {
        public PotashManufacturer()
        {
            cost.goods[Goods.WOOD] = 1;
            cost.goods[Goods.CLAY] = 1;
            cost.goods[Goods.BRICK] = 1;
            fixedPoint = 1;
            abilityCost.goods[Goods.WATER] = 1;
            abilityCost.goods[Goods.WOOD] = 1;
            abilityGain.goods[Goods.COAL] = 4;
        }
    }
}
