/*
 * GlaziersWorkshop costs 1 wood, 1 clay and 1 brick and scores the total glass cost of the
 * buildings on the owner's landscape grid.
 */
namespace GlassRoadAI
{
    public class GlaziersWorkshop : BonusBuilding
    {
        public GlaziersWorkshop() : base()
        {
            cost.goods[Goods.WOOD] = 1;
            cost.goods[Goods.GLASS] = 0;
            cost.goods[Goods.CLAY] = 1;
            cost.goods[Goods.BRICK] = 1;
        }

        public override float calcPoints(Player owner)
        {
            // Points for every Glass for construction, that players paid for glass buildings.
		    Landscape l = owner.landscape;
		    float points = 0;
            for (int r = 0; r < l.height; r++)
            {
                for (int c = 0; c < l.width; c++)
                {
                    Building b = l.buildings[r, c];
                    // Landscape tiles are skipped, and start slots lie outside the grid and are
                    // not summed. Example: two grid buildings costing 1 and 2 glass give 3 points.
                    if (b == null ||
                        b.type == Building.BuildingType.LANDSCAPE)
                    {
                        continue;
                    }
                    points += b.cost.goods[Goods.GLASS];
                }
            }
            return points;
        }
	}
}
