/*
 * Processing building with a build cost of 3 brick, fixedPoint 0, abilityCost 1 carving,
 * abilityGain 2 rope.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class CharcoalKiln: ProcessingBuilding
    {
        public CharcoalKiln() : base(){
            cost.goods[Settings.BRICK] = 3;
            fixedPoint = 0;
            abilityCost.goods[Settings.CARVING] = 1;
            abilityGain.goods[Settings.ROPE] = 2;
        }
    }
}
