/*
 * Costs 1 wood and 1 brick, scores 1 point, and its inherited ability gains 7 coal.
 */
namespace GlassRoadAI
{
    public class FuelDepot : ImmediateBuilding
    {
        public FuelDepot() : base()
        {
            cost.goods[Goods.WOOD] = 1;
            cost.goods[Goods.BRICK] = 1;
            fixedPoint = 1;
            abilityGain.goods[Goods.COAL] = 7;
        }
    }
}
