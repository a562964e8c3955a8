/*
 * ForestersOffice costs 1 wood and 1 brick and scores one point per forest. countGood halves the
 * Forest cell count, so the initial 12 Forest cells give 6 points.
 */
namespace GlassRoadAI
{
    public class ForestersOffice : BonusBuilding
    {
        public ForestersOffice() : base()
        {
            cost.goods[Goods.WOOD] = 1;
            cost.goods[Goods.GLASS] = 0;
            cost.goods[Goods.CLAY] = 0;
            cost.goods[Goods.BRICK] = 1;
        }

        public override float calcPoints(Player owner)
        {
            // Points for every forest on the Landscape.
		    return owner.landscape.countGood(Goods.FOREST);
        }
	}
}
