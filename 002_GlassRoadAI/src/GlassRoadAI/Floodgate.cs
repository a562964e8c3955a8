/*
 * Bonus building scoring the value the landscape reports for its largest connected network of
 * Ponds.
 */
using UnityEngine;

namespace GlassRoadAI {
public class Floodgate : BonusBuilding {
    public Floodgate() {
        cost.goods[Goods.WOOD] = 1;
        cost.goods[Goods.CROP] = 0;
        cost.goods[Goods.TRUNCHEON] = 3;
        cost.goods[Goods.GRAVEL] = 2;
    }

    public override float calcPoints(Player owner) {
        return owner.landscape.determineLargestConnectedNetwork(typeof(Pond));
    }
}
}
