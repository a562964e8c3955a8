/*
 * HalfTimberedHouse costs 2 wood, 1 glass and 1 clay. It scores one point per IMMEDIATE building
 * on the owner's landscape grid; those are the cards dealt from the market's second row.
 */
namespace GlassRoadAI
{
    public class HalfTimberedHouse : BonusBuilding
    {
        public HalfTimberedHouse() : base()
        {
            cost.goods[Goods.WOOD] = 2;
            cost.goods[Goods.GLASS] = 1;
            cost.goods[Goods.CLAY] = 1;
            cost.goods[Goods.BRICK] = 0;
        }
        
        public override float calcPoints(Player owner)
        {
            // Points for all the buildings on the second row of the building board.
		    Landscape l = owner.landscape;
		    int numBuildings = 0;
            for (int r = 0; r < l.height; r++)
            {
                for (int c = 0; c < l.width; c++)
                {
                    Building b = l.buildings[r, c];
                    // Start slots are not scanned, so an immediate building placed in a start slot
                    // is not counted.
                    if (b != null && b.type == Building.BuildingType.IMMEDIATE)
                    {
                        numBuildings++;
                    }
                }
            }
		    return numBuildings;
        }
	}
}
