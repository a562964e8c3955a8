namespace GlassRoadAI
{
    public class Glassworks : BonusBuilding
    {
        public Glassworks() : base()
        {
            cost.goods[Goods.WOOD] = 3;
            cost.goods[Goods.GLASS] = 1;
            cost.goods[Goods.CLAY] = 0;
            cost.goods[Goods.BRICK] = 1;
        }
        
        /// <summary>
        /// Only the glass field of the glass wheel counts: 2 glass gives 6 points.
        /// </summary>
        public override float calcPoints(Player owner)
        {
            // 3 Points per Glass on the front of the Glass Wheel.
            return owner.wheels.glassWheel.goods[GlassWheel.GLASS] * 3;
        }
	}
}
