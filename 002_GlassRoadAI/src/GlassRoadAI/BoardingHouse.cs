/*
 * Processing building set up entirely in its constructor: costs 4 carving and 1 lumber, fixedPoint
 * 2, abilityCost 1 rope plus 1 water, abilityGain 4 wheel.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class BoardingHouse : ProcessingBuilding
    {
        public BoardingHouse() : base(){
            cost.goods[Settings.CARVING] = 4;
            cost.goods[Settings.LUMBER] = 1;
            fixedPoint = 2;
            abilityCost.goods[Settings.ROPE] = 1;
            abilityCost.goods[Settings.WATER] = 1;
            abilityGain.goods[Settings.WHEEL] = 4;
        }


    }
}
