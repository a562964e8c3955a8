/*
 * Bonus building scoring one point per adjacent processing, immediate or bonus building; landscape
 * tiles and empty neighbours score nothing.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GlassRoadAI {
public class Extension : BonusBuilding {
    
    public Extension() {
        cost.goods[Goods.WOOD] = 1;
        cost.goods[Goods.CROP] = 0;
        cost.goods[Goods.TRUNCHEON] = 2;
        cost.goods[Goods.GRAVEL] = 1;
    }

    public override float calcPoints(Player owner) {
        List<Building> adjacent = getAdjacentBuildings(owner.landscape);
        float sum = 0.0f;

        foreach(Building b in adjacent) {
            // Null entries from the adjacency list are skipped before their type is read.
            if(b == null) continue;

            if (b.type == Building.BuildingType.PROCESSING || 
                b.type == Building.BuildingType.IMMEDIATE ||
                b.type == Building.BuildingType.BONUS)
                sum += 1;
        }

        return sum;
    }
}
}
