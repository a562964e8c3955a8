/*
 * A building costing 1 CLAY, fixedPoint 0, whose ability costs 1 POND and gains 2 WOOD.
 */
namespace GlassRoadAI
{
    public class ReedHut : ProcessingBuilding
    {
        public ReedHut()
        {
            cost.goods[Goods.CLAY] = 1;
            fixedPoint = 0;
            abilityCost.goods[Goods.POND] = 1;
            abilityGain.goods[Goods.WOOD] = 2;
        }
    }
}
