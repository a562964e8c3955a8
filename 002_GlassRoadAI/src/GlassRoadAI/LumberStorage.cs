/*
 * Immediate building costing 1 wood, fixedPoint 1, whose abilityGain is 4 carving.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class LumberStorage : ImmediateBuilding
    {
        public LumberStorage() : base(){
            cost.goods[Settings.WOOD] = 1;
            fixedPoint = 1;
            abilityGain.goods[Settings.CARVING] = 4;
        }
    }
}
