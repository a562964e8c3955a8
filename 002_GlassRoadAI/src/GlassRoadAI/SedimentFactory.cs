namespace GlassRoadAI
{
    public class SedimentFactory : BonusBuilding
    {
        public SedimentFactory() : base()
        {
            cost.goods[Goods.WOOD] = 2;
            cost.goods[Goods.GLASS] = 0;
            cost.goods[Goods.CLAY] = 3;
            cost.goods[Goods.BRICK] = 2;
        }

        /// <summary>
        /// One point per pit in the largest connected pit group, as Landscape groups them.
        /// </summary>
        public override float calcPoints(Player owner)
        {
            // Points for each pit cube of the largest group of pit cubes on the Landscape.
            return owner.landscape.determineLargestConnectedNetwork(typeof(Pit));
        }
	}
}
