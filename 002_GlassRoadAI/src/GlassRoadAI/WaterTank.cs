/*
 * Immediate building costing 3 carving and 1 brick, fixedPoint 1, whose abilityGain is 7 water.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class WaterTank : ImmediateBuilding
    {
        public WaterTank() : base(){
            cost.goods[Settings.CARVING] = 3;
            cost.goods[Settings.BRICK] = 1;
            fixedPoint = 1;
            abilityGain.goods[Settings.WATER] = 7;
        }
    }
}
