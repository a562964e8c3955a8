/*
 * Immediate building costing 1 carving, fixedPoint 0, whose abilityGain is 1 lumber.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class Shed : ImmediateBuilding
    {
        public Shed() : base(){
            cost.goods[Settings.CARVING] = 1;
            fixedPoint = 0;
            abilityGain.goods[Settings.LUMBER] = 1;
        }
    }
}
