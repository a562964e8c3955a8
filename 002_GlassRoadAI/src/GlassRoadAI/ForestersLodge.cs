/*
 * ForestersLodge costs 3 wood. It scores 4 points when the owner's landscape grid holds a 2-by-2
 * block of Grove tiles, and 0 otherwise.
 */
namespace GlassRoadAI
{
    public class ForestersLodge : BonusBuilding
    {
        public ForestersLodge() : base()
        {
            cost.goods[Goods.WOOD] = 3;
            cost.goods[Goods.GLASS] = 0;
            cost.goods[Goods.CLAY] = 0;
            cost.goods[Goods.BRICK] = 0;
        }

        public override float calcPoints(Player owner)
        {
            // 4 Points for a group of four orchards, that are arranged in a square on the Landscape.
            Landscape l = owner.landscape;
            System.Type groveType = typeof(Grove);
            // The loops stop one short of the last row and column so that r + 1 and c + 1 stay on
            // the grid; a grid with fewer than two rows or columns scores 0.
            for (int r = 0; r < l.height - 1; r++)
            {
                for (int c = 0; c < l.width - 1; c++)
                {
                    // Empty cells are skipped before GetType is called on them.
                    if (l.buildings[r, c] == null ||
                        l.buildings[r + 1, c] == null ||
                        l.buildings[r, c + 1] == null ||
                        l.buildings[r + 1, c + 1] == null)
                    {
                        continue;
                    }
                    // Returns on the first block found, so two or more separate blocks still score
                    // 4.
                    if (l.buildings[r, c].GetType() == groveType &&
                        l.buildings[r + 1, c].GetType() == groveType &&
                        l.buildings[r, c + 1].GetType() == groveType &&
                        l.buildings[r + 1, c + 1].GetType() == groveType)
                    {
                        // Found a set of 4 orchards in a square
                        return 4;
                    }
                }
            }

            return 0;
        }
	}
}
