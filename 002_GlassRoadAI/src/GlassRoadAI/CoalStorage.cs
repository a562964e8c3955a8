/*
 * Bonus building scoring one point per three coal across the owner's wheels, rounded down: 7 coal
 * give 2.
 */
using UnityEngine;

namespace GlassRoadAI {
public class CoalStorage : BonusBuilding {
    public CoalStorage() {
        cost.goods[Goods.TRUNCHEON] = 3;
    }

    public override float calcPoints(Player owner) {
        int count = owner.wheels.countGood(Goods.COAL);
        return Mathf.Floor(count / 3f);
    }
}
}
