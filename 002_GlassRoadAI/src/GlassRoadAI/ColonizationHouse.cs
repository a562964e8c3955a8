/*
 * Processing building set up entirely in its constructor: costs 1 carving and 1 brick, fixedPoint
 * 1, abilityCost 1 forest, abilityGain 2 rope.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class ColonizationHouse : ProcessingBuilding
    {
        public ColonizationHouse() : base(){
            cost.goods[Settings.CARVING] = 1;
            cost.goods[Settings.BRICK] = 1;
            fixedPoint = 1;
            abilityCost.goods[Settings.FOREST] = 1;
            abilityGain.goods[Settings.ROPE] = 2;
        }
    }
}
