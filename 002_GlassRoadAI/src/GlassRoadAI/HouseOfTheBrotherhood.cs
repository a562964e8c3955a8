/*
 * Costs 3 wood and 2 glass, scores 4 points, and its inherited ability gains 4 clay.
 */
namespace GlassRoadAI
{
    public class HouseOfTheBrotherhood : ImmediateBuilding
    {
        public HouseOfTheBrotherhood() : base()
        {
            cost.goods[Goods.WOOD] = 3;
            cost.goods[Goods.GLASS] = 2;
            fixedPoint = 4;
            abilityGain.goods[Goods.CLAY] = 4;
        }
    }
}
