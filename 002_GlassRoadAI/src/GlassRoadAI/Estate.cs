/*
 * Bonus building scoring twice the smallest of the owner's grazing, forestry and arable landscape
 * counts.
 */
using UnityEngine;

namespace GlassRoadAI {
public class Estate : BonusBuilding {
    public Estate() {
        cost.goods[Goods.WOOD] = 2;
        cost.goods[Goods.CROP] = 1;
        cost.goods[Goods.TRUNCHEON] = 0;
        cost.goods[Goods.GRAVEL] = 2;
    }

    public override float calcPoints(Player owner) {
        int grazing = owner.landscape.countGood((int)Landscape.LandscapeGood.GRAZING);
        int forestry = owner.landscape.countGood((int)Landscape.LandscapeGood.FORESTRY);
        int arable = owner.landscape.countGood((int)Landscape.LandscapeGood.ARABLE);

        // Counts of 3, 2 and 4 give 2 × 2 = 4, and a zero in any count gives 0.
        return 2 * Mathf.Min(grazing, forestry, arable);
    }
}
}
