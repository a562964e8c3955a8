namespace GlassRoadAI
{
    public class HuntingLodge : BonusBuilding
    {
        public HuntingLodge() : base()
        {
            cost.goods[Goods.WOOD] = 1;
            cost.goods[Goods.GLASS] = 0;
            cost.goods[Goods.CLAY] = 0;
            cost.goods[Goods.BRICK] = 0;
        }

        /// <summary>
        /// This is a threshold, not a count: 3 forests score 0, and 4 or more always score exactly
        /// 3.
        /// </summary>
        public override float calcPoints(Player owner)
        {
            // 3 Points if there are at least 4 grains of forest on the Landscape.
            if (owner.landscape.countGood(Goods.FOREST) >= 4)
            {
                return 3;
            }
            return 0;
        }
	}
}
