/*
 * Immediate building with no build cost, fixedPoint 0, whose abilityGain is 3 wood.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class SandDeposit: ImmediateBuilding
    {
        public SandDeposit() : base(){
            fixedPoint = 0;
            abilityGain.goods[Settings.WOOD] = 3;
        }
    }
}
