/*
 * Costs 2 wood and 3 clay, scores 2 points, and its inherited ability gains 7 food.
 */
namespace GlassRoadAI
{
    public class GrainHouse : ImmediateBuilding
    {
        public GrainHouse() : base()
        {
            cost.goods[Goods.WOOD] = 2;
            cost.goods[Goods.CLAY] = 3;
            fixedPoint = 2;
            abilityGain.goods[Goods.FOOD] = 7;
        }
    }
}
