/*
 * Costs 1 clay and 2 bricks, scores 2 fixed points, and its inherited ability gains 7 wood.
 */
namespace GlassRoadAI
{
    public class CarpentersWorkshop : ImmediateBuilding
    {
        public CarpentersWorkshop() : base()
        {
            cost.goods[Goods.CLAY] = 1;
            cost.goods[Goods.BRICK] = 2;
            fixedPoint = 2;
            abilityGain.goods[Goods.WOOD] = 7;
        }
    }
}
