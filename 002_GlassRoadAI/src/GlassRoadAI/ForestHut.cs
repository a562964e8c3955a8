/*
 * Costs 1 glass and 1 clay, scores 2 points, and its inherited ability gains 5 wood.
 */
namespace GlassRoadAI
{
    public class ForestHut : ImmediateBuilding
    {
        public ForestHut() : base()
        {
            cost.goods[Goods.GLASS] = 1;
            cost.goods[Goods.CLAY] = 1;
            fixedPoint = 2;
            abilityGain.goods[Goods.WOOD] = 5;
        }
    }
}
