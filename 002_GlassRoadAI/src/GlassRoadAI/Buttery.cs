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
        
        /// <summary>
        /// Always adds a child, giving 3 food to each wheel separately.
        /// </summary>
        public override void performAbility(GameState gs, List<GameState> dest)
        {
            GameState child = GameState.getInstance(gs);
            child.performedActions.Add(abilityAbbr + ":" + this.GetType().ToString().Split('.')[1]);
            child.player.wheels.glassWheel.gain(Goods.FOOD, 3);
            child.player.wheels.brickWheel.gain(Goods.FOOD, 3);
            dest.Add(child);
        }
    }
}
