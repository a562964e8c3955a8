/*
 * Bonus building that scores the gravel cost of every building on the owner's landscape, except
 * landscape tiles and empty cells.
 */
using UnityEngine;

namespace GlassRoadAI {
public class ClinkerPlant : BonusBuilding {
    public ClinkerPlant() {
        cost.goods[Goods.WOOD] = 3;
        cost.goods[Goods.CROP] = 1;
        cost.goods[Goods.TRUNCHEON] = 3;
    }

    public override float calcPoints(Player owner) {
        Landscape landscape = owner.landscape;

        float points = 0;
        // For example, one building costing 1 gravel and one costing 2 give 3 points, while
        // landscape tiles add nothing.
        for (int row = 0; row < landscape.height; row++) {
            for (int col = 0; col < landscape.width; col++) {
                Building b = landscape.buildings[row, col];
                if (b == null || b.type == Building.BuildingType.LANDSCAPE) continue;
                points += b.cost.goods[Goods.GRAVEL];
            }
        }
        return points;
    }
}
}
