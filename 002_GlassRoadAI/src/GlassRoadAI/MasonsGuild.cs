namespace GlassRoadAI
{
    public class MasonsGuild : BonusBuilding
    {
        public MasonsGuild() : base()
        {
            cost.goods[Goods.WOOD] = 2;
            cost.goods[Goods.GLASS] = 1;
            cost.goods[Goods.CLAY] = 4;
            cost.goods[Goods.BRICK] = 1;
        }

        /// <summary>
        /// Only the brick field of the brick wheel is read: 2 bricks give 6 points.
        /// </summary>
        public override float calcPoints(Player owner)
        {
            // 3 Points for each Brick on the side of the brick wheel showing the bricklayers and the Age 2 date range.
            return 3 * owner.wheels.brickWheel.goods[BrickWheel.BRICK];
        }
	}
}
