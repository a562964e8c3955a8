namespace GlassRoadAI
{
    public class PlantNursery : BonusBuilding
    {
        public PlantNursery() : base()
        {
            cost.goods[Goods.WOOD] = 1;
            cost.goods[Goods.GLASS] = 2;
            cost.goods[Goods.CLAY] = 0;
            cost.goods[Goods.BRICK] = 0;
        }
        
        /// <summary>
        /// One point per grove in the largest connected group. The grouping rule lives in
        /// Landscape.
        /// </summary>
        public override float calcPoints(Player owner)
        {
            // 1 Point for each orchard in the largest orchard network on the Landscape.
            return owner.landscape.determineLargestConnectedNetwork(typeof(Grove));
        }
	}
}
