namespace GlassRoadAI
{
    public class WoodcarversHouse : BonusBuilding
    {
        public WoodcarversHouse() : base()
        {
            cost.goods[Goods.WOOD] = 0;
            cost.goods[Goods.GLASS] = 1;
            cost.goods[Goods.CLAY] = 1;
            cost.goods[Goods.BRICK] = 0;
        }
        
        public override float calcPoints(Player owner)
        {
            // (1/2) Points for every grain of wood on the Wheels (rounded down).
            int numWood = owner.wheels.countGood(Goods.WOOD);
            // Half the wood, rounded down: 5 wood gives 2 points.
            return (float)System.Math.Floor((double)numWood / 2);
        }
	}
}
