/*
 * WaterMill costs 4 wood, 4 clay and 2 bricks and scores one point per water counted on the
 * owner's wheels.
 */
namespace GlassRoadAI
{
    public class WaterMill : BonusBuilding
    {
        public WaterMill() : base()
        {
            cost.goods[Goods.WOOD] = 4;
            cost.goods[Goods.GLASS] = 0;
            cost.goods[Goods.CLAY] = 4;
            cost.goods[Goods.BRICK] = 2;
        }
        
        public override float calcPoints(Player owner)
        {
            // 1 Point for each water on the Wheels.
            int numWater = owner.wheels.countGood(Goods.WATER);
            return numWater;
        }
	}
}
