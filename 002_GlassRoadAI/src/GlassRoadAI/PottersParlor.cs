namespace GlassRoadAI
{
    public class PottersParlor : BonusBuilding
    {
        public PottersParlor() : base()
        {
            cost.goods[Goods.WOOD] = 1;
            cost.goods[Goods.GLASS] = 0;
            cost.goods[Goods.CLAY] = 0;
            cost.goods[Goods.BRICK] = 1;
        }

		public override float calcPoints(Player owner)
        {
            // (1/2) Points for each grain of clay on the wheels (rounded down).
            int numClay = owner.wheels.countGood(Goods.CLAY);
            // Half the clay on both wheels, rounded down: 5 clay gives 2 points and 1 clay gives
            // 0.
            return (float)System.Math.Floor((double)numClay / 2);
        }
	}
}
