/*
 * Bonus building scoring the smaller of the coal amounts on the glass wheel and the brick wheel; 3
 * and 5 give 3.
 */
using UnityEngine;

namespace GlassRoadAI {
public class CoalFacility : BonusBuilding {
    public CoalFacility() {
        cost.goods[Goods.WOOD] = 3;
        cost.goods[Goods.TRUNCHEON] = 3;
        cost.goods[Goods.GRAVEL] = 1;
    }

    public override float calcPoints(Player owner) {
        return Mathf.Min(owner.wheels.glassWheel.goods[GlassWheel.COAL], owner.wheels.brickWheel.goods[BrickWheel.COAL]);
    }
}
}
