/*
 * FoodLocker costs 1 brick and scores one point for every three food counted on the owner's
 * wheels.
 */
namespace GlassRoadAI
{
    public class FoodLocker : BonusBuilding
    {
        public FoodLocker() : base()
        {
            cost.goods[Goods.WOOD] = 0;
            cost.goods[Goods.GLASS] = 0;
            cost.goods[Goods.CLAY] = 0;
            cost.goods[Goods.BRICK] = 1;
        }

        public override float calcPoints(Player owner)
        {
            // (1/3) Points for every food on the Wheels (rounded down).
            int numFood = owner.wheels.countGood(Goods.FOOD);
            // Floor division: 8 food gives 2 points and 2 food gives 0.
            return (float)System.Math.Floor((double)numFood / 3);
        }
	}
}
