/*
 * Buttery costs 2 wood and 1 clay and is worth 1 point. Its ability yields one child that gains 3
 * food on the glass wheel and 3 food on the brick wheel, with no cost check.
 */
using System;
using System.Collections.Generic;

namespace GlassRoadAI
{
    public class Buttery : ImmediateBuilding
    {
        public Buttery() : base()
        {
            cost.goods[Goods.WOOD] = 2;
            cost.goods[Goods.CLAY] = 1;
            fixedPoint = 1;
        }
        
        public override void performAbility(GameState gs, List<GameState> dest)
        {
            GameState child = GameState.getInstance(gs);
            child.performedActions.Add(abilityAbbr + ":" + this.GetType().ToString().Split('.')[1]);
            child.player.wheels.glassWheel.gain(GlassWheel.FOOD, 3);
            child.player.wheels.brickWheel.gain(BrickWheel.FOOD, 3);
            // Appends both gains to the action entry just added, so the log records them.
            child.performedActions[child.performedActions.Count - 1] += ":gai:glw:foo:3:gai:brw:foo:3";
            dest.Add(child);
        }
    }
}
