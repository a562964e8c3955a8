/*
 * Bonus building costing wood, two crops and gravel that scores one point for each Pond directly
 * above, below, left or right of its own position on the owner's landscape.
 */
using UnityEngine;

namespace GlassRoadAI {
public class Bathhouse : BonusBuilding {
	public Bathhouse() {
		cost.goods[Goods.WOOD] = 1;
		cost.goods[Goods.CROP] = 2;
		cost.goods[Goods.GRAVEL] = 1;
    }
    public override float calcPoints (Player owner) {
        Landscape landscape = owner.landscape;
        // findMyselfOnLandscape gives [row, col]. Each neighbour check tests bounds first, so edge
        // cells skip off-grid sides; a Pond above and one to the left give 2.
        int[] pos = findMyselfOnLandscape(landscape);
        int row = pos[0];
        int col = pos[1];

        int sum = 0;
        // The GetType comparison counts only exact Ponds, not subclasses.
        if(row > 0 && landscape.buildings[row - 1, col] != null && landscape.buildings[row - 1, col].GetType() == typeof(Pond))
            sum += 1;
        if(row < landscape.height - 1 && landscape.buildings[row + 1, col] != null && landscape.buildings[row + 1, col].GetType() == typeof(Pond))
            sum += 1;
        if(col > 0 && landscape.buildings[row, col - 1] != null && landscape.buildings[row, col - 1].GetType() == typeof(Pond))
            sum += 1;
        if(col < landscape.width - 1 && landscape.buildings[row, col + 1] != null && landscape.buildings[row, col + 1].GetType() == typeof(Pond))
            sum += 1;

        return sum;
    }
}
}
