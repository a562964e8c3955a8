/*
 * Processing building set up entirely in its constructor: costs 1 carving and 2 wheelbarrow,
 * fixedPoint 3, abilityCost 1 carving, abilityGain 2 water.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class Cooperage : ProcessingBuilding
    {
        public Cooperage() : base(){
            cost.goods[Settings.CARVING] = 1;
            cost.goods[Settings.WHEELBARROW] = 2;
            fixedPoint = 3;
            abilityCost.goods[Settings.CARVING] = 1;
            abilityGain.goods[Settings.WATER] = 2;
        }
    }
}
