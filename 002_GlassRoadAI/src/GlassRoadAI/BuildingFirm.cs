/*
 * Processing building set up entirely in its constructor: costs 1 carving and 2 wheelbarrow,
 * fixedPoint 2, abilityCost 1 pit, abilityGain 2 brick and 1 wood.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class BuildingFirm : ProcessingBuilding
    {
        public BuildingFirm() : base(){
            cost.goods[Settings.CARVING] = 1;
            cost.goods[Settings.WHEELBARROW] = 2;
            fixedPoint = 2;
            abilityCost.goods[Settings.PIT] = 1;
            abilityGain.goods[Settings.BRICK] = 2;
            abilityGain.goods[Settings.WOOD] = 1;
        }
    }
}
