/*
 * Immediate building costing 2 carving and 2 brick, fixedPoint 1, whose abilityGain is 2
 * wheelbarrow.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class Storage : ImmediateBuilding
    {
        public Storage() : base(){
            cost.goods[Settings.CARVING] = 2;
            cost.goods[Settings.BRICK] = 2;
            fixedPoint = 1;
            abilityGain.goods[Settings.WHEELBARROW] = 2;
        }
    }
}
