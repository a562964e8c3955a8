/*
 * Costs 1 glass and 1 brick and scores 2 points. Its inherited ability runs when checkCost accepts
 * a cost of 1 pond, and then gains 3 food and 1 water.
 */
namespace GlassRoadAI
{
    public class Fischery : ImmediateBuilding
    {
        public Fischery() : base()
        {
            cost.goods[Goods.GLASS] = 1;
            cost.goods[Goods.BRICK] = 1;
            fixedPoint = 2;
            abilityCost.goods[Goods.POND] = 1;
            abilityGain.goods[Goods.FOOD] = 3;
            abilityGain.goods[Goods.WATER] = 1;
        }
    }
}
