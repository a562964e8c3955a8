/*
 * Costs 1 brick, scores no fixed points, and its inherited ability gains 3 wood and 3 clay.
 */
namespace GlassRoadAI
{
    public class BuildersDepot : ImmediateBuilding
    {
        public BuildersDepot() : base()
        {
            cost.goods[Goods.BRICK] = 1;
            fixedPoint = 0;
            abilityGain.goods[Goods.WOOD] = 3;
            abilityGain.goods[Goods.CLAY] = 3;
        }
    }
}
