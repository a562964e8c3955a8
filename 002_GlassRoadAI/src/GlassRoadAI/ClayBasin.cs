/*
 * Processing building with no build cost, fixedPoint 0, abilityCost 1 wheel plus 1 water,
 * abilityGain 3 brick.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class ClayBasin: ProcessingBuilding
    {
        public ClayBasin() : base(){
            fixedPoint = 0;
            abilityCost.goods[Settings.WHEEL] = 1;
            abilityCost.goods[Settings.WATER] = 1;
            abilityGain.goods[Settings.BRICK] = 3;
        }
    }
}
