/*
 * Processing building set up entirely in its constructor: costs 1 carving and 1 lumber, fixedPoint
 * 1, abilityCost 1 carving, abilityGain 2 wheel.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class CarvingWorkshop : ProcessingBuilding
    {
        public CarvingWorkshop() : base(){
            cost.goods[Settings.CARVING] = 1;
            cost.goods[Settings.LUMBER] = 1;
            fixedPoint = 1;
            abilityCost.goods[Settings.CARVING] = 1;
            abilityGain.goods[Settings.WHEEL] = 2;
        }
    }
}
