/*
 * Immediate building costing 1 lumber, 1 brick and 2 wheelbarrow, fixedPoint 4, abilityCost 1
 * grove, abilityGain 3 wheel and 1 carving.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class Winery : ImmediateBuilding
    {
        public Winery() : base(){
            cost.goods[Settings.LUMBER] = 1;
            cost.goods[Settings.BRICK] = 1;
            cost.goods[Settings.WHEELBARROW] = 2;
            fixedPoint = 4;
            abilityCost.goods[Settings.GROVE] = 1;
            abilityGain.goods[Settings.WHEEL] = 3;
            abilityGain.goods[Settings.CARVING] = 1;
        }
    }
}
