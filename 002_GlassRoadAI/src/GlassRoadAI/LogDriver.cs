using UnityEngine;

namespace GlassRoadAI
{
    /// <summary>
    /// Immediate building costing 3 brick, fixedPoint 1, whose ability clones the state and grants
    /// carving equal to the water held.
    /// </summary>
    public class LogDriver : ImmediateBuilding
    {
        public LogDriver() : base(){
            cost.goods[Settings.BRICK] = 3;
            fixedPoint = 1;
        }

        public override void performAbility (GameState gs, System.Collections.Generic.List<GameState> dest)
        {
            GameState resultGs = GameState.getInstance(gs);
            resultGs.performedActions.Add(abilityAbbr + ":" + GetType().ToString().Split('.')[1]);
            // Water is counted on the source state, which matches the clone before any change;
            // e.g. 3 water gives 3 carving, and 0 water still adds an unchanged tagged clone.
            int numOfWater = gs.player.wheels.countGood(Settings.WATER);
            resultGs.player.wheels.gain(Settings.CARVING,numOfWater);
            dest.Add(resultGs);
        }
    }
    
}
