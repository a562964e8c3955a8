/*
 * Processing building set up entirely in its constructor: costs 1 carving and 1 wheelbarrow,
 * fixedPoint 1, abilityCost 1 carving, abilityGain 2 brick.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class HardwareStore : ProcessingBuilding
    {
        public HardwareStore() : base(){
            cost.goods[Settings.CARVING] = 1;
            cost.goods[Settings.WHEELBARROW] = 1;
            fixedPoint = 1;
            abilityCost.goods[Settings.CARVING] = 1;
            abilityGain.goods[Settings.BRICK] = 2;
        }
    }
}
