/*
 * VillageChurch costs 2 each of wood, glass, clay and brick and scores 4 plus one point per empty
 * orthogonal neighbour.
 */
namespace GlassRoadAI
{
    public class VillageChurch : BonusBuilding
    {
        public VillageChurch() : base()
        {
            cost.goods[Goods.WOOD] = 2;
            cost.goods[Goods.GLASS] = 2;
            cost.goods[Goods.CLAY] = 2;
            cost.goods[Goods.BRICK] = 2;
        }
        
        public override float calcPoints(Player owner)
        {
            // 4 Points +1 Point for each empty adjacent builging space.
            System.Collections.Generic.List<Building> buildings = getAdjacentBuildings(owner.landscape);
            int numEmpty = 0;
            foreach (Building b in buildings)
            {
                // Off-grid sides are not listed, so a corner church scores at most 6, an edge one
                // at most 7 and an inner one at most 8.
                if (b == null)
                {
                    numEmpty++;
                }
            }
            return 4 + numEmpty;
        }
	}
}
