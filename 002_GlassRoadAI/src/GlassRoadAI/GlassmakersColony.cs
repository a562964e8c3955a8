/*
 * Bonus building scoring half a point per sand on the glass wheel; float division keeps fractions,
 * so 5 sand give 2.5.
 */
using UnityEngine;

namespace GlassRoadAI {
public class GlassmakersColony : BonusBuilding {
    public GlassmakersColony() {
    }

    public override float calcPoints(Player owner) {
        return owner.wheels.glassWheel.goods[GlassWheel.SAND] / 2f;
    }
}
}
