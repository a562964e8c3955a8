/*
 * Bonus building worth 4 points when the owner's landscape holds at least one 2×2 block of Ponds,
 * otherwise 0.
 */
using UnityEngine;

namespace GlassRoadAI {
public class FishYard : BonusBuilding {
    public FishYard() {
        cost.goods[Goods.WOOD] = 1;
        cost.goods[Goods.CROP] = 0;
        cost.goods[Goods.TRUNCHEON] = 2;
        cost.goods[Goods.GRAVEL] = 0;
    }

    public override float calcPoints(Player owner) {
        Landscape l = owner.landscape;

        System.Type pond = typeof(Pond);
        // Each cell is treated as the top-left corner of a block, so rows and columns stop one
        // short of the edge to keep row+1 and col+1 inside the grid; a 3×3 landscape checks four
        // blocks.
        for (int row = 0; row < l.height-1; row++) {
            for (int col = 0; col < l.width-1; col++) {
                if(l.buildings[row, col] == null
                    || l.buildings[row+1, col] == null
                    || l.buildings[row, col+1] == null
                    || l.buildings[row+1, col+1] == null)
                    continue;

                if(l.buildings[row, col].GetType() == pond
                    && l.buildings[row+1, col].GetType() == pond
                    && l.buildings[row, col+1].GetType() == pond
                    && l.buildings[row+1, col+1].GetType() == pond)
                {
                    // Returns on the first full block, so several blocks still give only 4.
                    return 4;
                }
            }
        }

        return 0;
    }
}
}
