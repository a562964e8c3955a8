namespace GlassRoadAI
{
    public class GlassmakersVillage : BonusBuilding
    {
        public GlassmakersVillage() : base()
        {
            cost.goods[Goods.WOOD] = 3;
            cost.goods[Goods.GLASS] = 0;
            cost.goods[Goods.CLAY] = 2;
            cost.goods[Goods.BRICK] = 1;
        }

        /// <summary>
        /// Points equal the sand field of the glass wheel alone; the brick wheel is not read.
        /// </summary>
        public override float calcPoints(Player owner)
        {
		    // On each front of his wheel, each glaziers village owner is awarded points
		    // equal to the number of grains of sand on the wheel.
            return owner.wheels.glassWheel.goods[GlassWheel.SAND];
        }
	}
}
