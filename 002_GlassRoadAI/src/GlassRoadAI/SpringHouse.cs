/*
 * SpringHouse costs 1 wood and 2 clay and scores half a point per water counted on the wheels.
 */
namespace GlassRoadAI
{
    public class SpringHouse : BonusBuilding
    {
        public SpringHouse() : base()
        {
            cost.goods[Goods.WOOD] = 1;
            cost.goods[Goods.GLASS] = 0;
            cost.goods[Goods.CLAY] = 2;
            cost.goods[Goods.BRICK] = 0;
        }

        public override float calcPoints(Player owner)
        {
		    // (1/2) Points for every water on the Wheels (rounded down).
            int numWater = owner.wheels.countGood(Goods.WATER);
            // Rounded down: 5 water gives 2 points.
            return (float)System.Math.Floor((double)numWater / 2);
        }
	}
}
