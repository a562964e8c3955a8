/*
 * Processing building set up entirely in its constructor: costs 2 brick and 1 wheelbarrow,
 * fixedPoint 2, abilityCost 1 pit, abilityGain 2 carving.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class ForestersHut : ProcessingBuilding
    {
        public ForestersHut() : base(){
            cost.goods[Settings.BRICK] = 2;
            cost.goods[Settings.WHEELBARROW] = 1;
            fixedPoint = 2;
            abilityCost.goods[Settings.PIT] = 1;
            abilityGain.goods[Settings.CARVING] = 2;
        }
    }
}
