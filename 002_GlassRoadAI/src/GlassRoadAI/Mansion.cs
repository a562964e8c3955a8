/*
 * Mansion costs 2 wood, 2 glass and 2 clay and scores 2 points per Grove orthogonally next to it
 * on the owner's landscape.
 */
namespace GlassRoadAI
{
    public class Mansion : BonusBuilding
    {
        public Mansion() : base()
        {
            cost.goods[Goods.WOOD] = 2;
            cost.goods[Goods.GLASS] = 2;
            cost.goods[Goods.CLAY] = 2;
            cost.goods[Goods.BRICK] = 0;
        }

		public override float calcPoints(Player owner)
        {
            // 2 Points for each adjacent Orchard.
            System.Collections.Generic.List<Building> buildings = getAdjacentBuildings(owner.landscape);
            float points = 0;
            foreach (Building b in buildings)
            {
                // Null entries are empty neighbours and are skipped. Example: three adjacent
                // Groves give 6 points.
                if (b != null && b.GetType() == typeof(Grove))
                {
                    points++;
                }
            }
            return 2 * points;
        }
	}
}
