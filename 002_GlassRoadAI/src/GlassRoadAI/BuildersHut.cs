/*
 * Processing building set up entirely in its constructor: costs 1 wheelbarrow and 3 carving,
 * fixedPoint 2, abilityCost 1 grove, abilityGain 2 brick.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class BuildersHut : ProcessingBuilding
    {
        public BuildersHut() : base(){
            cost.goods[Settings.WHEELBARROW] = 1;
            cost.goods[Settings.CARVING] = 3;
            fixedPoint = 2;
            abilityCost.goods[Settings.GROVE] = 1;
            abilityGain.goods[Settings.BRICK] = 2;
        }
    }
}
