using UnityEngine;
using System.Collections.Generic;

namespace GlassRoadAI
{
    /// <summary>
    /// Immediate building costing 1 carving, 2 brick and 1 wheelbarrow, fixedPoint 1, whose ability
    /// swaps 1 carving for 2 wood on a cloned state.
    /// </summary>
    public class WoodTrader : ImmediateBuilding
    {
        public WoodTrader() : base(){
            cost.goods[Settings.CARVING] = 1;
            cost.goods[Settings.BRICK] = 2;
            cost.goods[Settings.WHEELBARROW] = 1;
            fixedPoint = 1;
        }

        public override void performAbility (GameState gs, System.Collections.Generic.List<GameState> dest)
        {
            GameState resultGs = GameState.getInstance(gs);
            resultGs.performedActions.Add(abilityAbbr + ":" + GetType().ToString().Split('.')[1]);
            // The swap happens only when the clone holds at least 1 carving; otherwise the clone
            // is still tagged and added, unchanged, so the branch exists even when nothing is
            // traded.
            if (resultGs.player.wheels.checkGood(Settings.CARVING,1))
            {
                resultGs.player.wheels.pay(Settings.CARVING, 1);
                resultGs.player.wheels.gain(Settings.WOOD, 2);
            }
            dest.Add(resultGs);
        }
	}
}
