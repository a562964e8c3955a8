/*
 * Pottery costs 2 wood, 1 glass, 1 clay and 2 bricks and scores one point per clay counted on the
 * owner's wheels.
 */
namespace GlassRoadAI
{
    public class Pottery : BonusBuilding
    {
        public Pottery() : base()
        {
            cost.goods[Goods.WOOD] = 2;
            cost.goods[Goods.GLASS] = 1;
            cost.goods[Goods.CLAY] = 1;
            cost.goods[Goods.BRICK] = 2;
        }
        
        public override float calcPoints(Player owner)
        {
            // Points for each Clay on the Wheels.
		    int numClay = owner.wheels.countGood(Goods.CLAY);
		    return numClay;
        }
	}
}
