/*
 * Processing building costing 2 water, fixedPoint 0, whose abilityCost is 1 water and abilityGain
 * 2 brick.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class ClayPit: ProcessingBuilding
    {
        public ClayPit() : base(){
            cost.goods[Settings.WATER] = 2;
            fixedPoint = 0;
            abilityCost.goods[Settings.WATER] = 1;
            abilityGain.goods[Settings.BRICK] = 2;
        }
    }
}
