/*
 * Bonus building with no cost set here that scores one point per brick on the owner's brick wheel.
 */
using UnityEngine;

namespace GlassRoadAI {
public class BrotherhoodOfTheMasons : BonusBuilding {
    public BrotherhoodOfTheMasons() {
    }

    public override float calcPoints(Player owner) {
        return owner.wheels.brickWheel.goods[BrickWheel.BRICK]; 
    }
}
}
