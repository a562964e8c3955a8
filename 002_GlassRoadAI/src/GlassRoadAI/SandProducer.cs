/*
 * A building costing 1 WOOD and 1 CLAY, fixedPoint 0, whose ability costs 1 WOOD and gains 2 SAND.
 */
namespace GlassRoadAI
{
    public class SandProducer : ProcessingBuilding
    {
        public SandProducer()
        {
            cost.goods[Goods.WOOD] = 1;
            cost.goods[Goods.CLAY] = 1;
            fixedPoint = 0;
            abilityCost.goods[Goods.WOOD] = 1;
            abilityGain.goods[Goods.SAND] = 2;
        }
    }
}
