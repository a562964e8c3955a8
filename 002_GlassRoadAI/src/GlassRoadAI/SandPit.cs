/*
 * A building costing 1 WATER, fixedPoint 0, whose ability costs 1 WATER and gains 2 SAND.
 */
namespace GlassRoadAI
{
    public class SandPit : ProcessingBuilding
    {
        public SandPit()
        {
            cost.goods[Goods.WATER] = 1;
            fixedPoint = 0;
            abilityCost.goods[Goods.WATER] = 1;
            abilityGain.goods[Goods.SAND] = 2;
        }
    }
}
