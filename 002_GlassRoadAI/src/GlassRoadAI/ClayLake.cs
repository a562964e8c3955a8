/*
 * Costs 2 water, scores no fixed points, and its inherited ability gains 7 clay.
 */
namespace GlassRoadAI
{
    public class ClayLake : ImmediateBuilding
    {
        public ClayLake() : base()
        {
            cost.goods[Goods.WATER] = 2;
            fixedPoint = 0;
            abilityGain.goods[Goods.CLAY] = 7;
        }
    }
}
