/*
 * Immediate building costing 1 lumber and 2 brick, fixedPoint 2, whose ability clones the state
 * and grants wheels equal to the carving held.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class SculptureWorkshop : ImmediateBuilding
    {
        public SculptureWorkshop() : base(){
            cost.goods[Settings.LUMBER] = 1;
            cost.goods[Settings.BRICK] = 2;
            fixedPoint = 2;
        }

        public override void performAbility (GameState gs, System.Collections.Generic.List<GameState> dest)
        {
            GameState resultGs = GameState.getInstance(gs);
            resultGs.performedActions.Add(abilityAbbr + ":" + GetType().ToString().Split('.')[1]);
            // Carving is counted on the source state, matching the clone before any change; e.g. 5
            // carving gives 5 wheels, and 0 carving still adds an unchanged tagged clone.
            int numOfCarvings = gs.player.wheels.countGood(Settings.CARVING);
            resultGs.player.wheels.gain(Settings.WHEEL,numOfCarvings);
            dest.Add(resultGs);
        }
    }
}
