/*
 * Processing building set up entirely in its constructor: costs 1 lumber and 2 brick, fixedPoint
 * 1, abilityCost 1 pond, abilityGain 2 wheel and 1 water.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class Farmstead : ProcessingBuilding
    {
        public Farmstead() : base(){
            cost.goods[Settings.LUMBER] = 1;
            cost.goods[Settings.BRICK] = 2;
            fixedPoint = 1;
            abilityCost.goods[Settings.POND] = 1;
            abilityGain.goods[Settings.WHEEL] = 2;
            abilityGain.goods[Settings.WATER] = 1;
        }
    }
}
