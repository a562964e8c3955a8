/*
 * Bonus building with no cost set here that scores one point per glass on the owner's glass wheel.
 */
using UnityEngine;

namespace GlassRoadAI {
public class ForestGlassworks : BonusBuilding {
    public ForestGlassworks() {
    }

    public override float calcPoints(Player owner) {
        return owner.wheels.glassWheel.goods[GlassWheel.GLASS];
    }
}
}
