namespace GlassRoadAI
{
    public class Storehouse : BonusBuilding
    {
        public Storehouse() : base()
        {
            cost.goods[Goods.WOOD] = 2;
            cost.goods[Goods.GLASS] = 1;
            cost.goods[Goods.CLAY] = 0;
            cost.goods[Goods.BRICK] = 1;
        }
        
        /// <summary>
        /// Takes the smaller of the two wheels' food fields: 5 and 2 give 2, and an empty field on
        /// either wheel gives 0.
        /// </summary>
        public override float calcPoints(Player owner)
        {
            // Points equal to the minimal number of food on either Wheel.
            return System.Math.Min(owner.wheels.glassWheel.goods[GlassWheel.FOOD], owner.wheels.brickWheel.goods[BrickWheel.FOOD]);
        }
	}
}
