/*
 * Slipway costs 2 wood, 2 clay and 2 bricks and scores one point per wood counted on the owner's
 * wheels.
 */
namespace GlassRoadAI
{
    public class Slipway : BonusBuilding
    {
        public Slipway() : base()
        {
            cost.goods[Goods.WOOD] = 2;
            cost.goods[Goods.GLASS] = 0;
            cost.goods[Goods.CLAY] = 2;
            cost.goods[Goods.BRICK] = 2;
        }

        public override float calcPoints(Player owner)
        {
            // Points for each grain of wood on the Wheels.
		    int numWood = owner.wheels.countGood(Goods.WOOD);
		    return numWood;
        }
	}
}
