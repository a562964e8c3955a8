/*
 * Bonus building scoring two points per adjacent Pit, matched by exact type, so two neighbouring
 * pits give 4.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GlassRoadAI {
public class Factory : BonusBuilding {
    public Factory() {
        cost.goods[Goods.WOOD] = 4;
        cost.goods[Goods.CROP] = 0;
        cost.goods[Goods.TRUNCHEON] = 0;
        cost.goods[Goods.GRAVEL] = 3;
    }

    /// <summary>
    /// Null neighbours are skipped, and subclasses of Pit do not count.
    /// </summary>
    public override float calcPoints(Player owner) {
        List<Building> adjacent = getAdjacentBuildings(owner.landscape);
        float sum = 0;

        foreach(Building b in adjacent) {
            if(b != null && b.GetType() == typeof(Pit))
            {
                sum += 1;
            }
        }

        return 2 * sum;
    }
}
}
