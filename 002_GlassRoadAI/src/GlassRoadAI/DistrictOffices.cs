/*
 * Processing building costing 1 carving and 1 lumber with fixedPoint 3; its performAbility
 * override is empty, so it never adds any state to dest.
 */
using System.Collections.Generic;
namespace GlassRoadAI
{
    public class DistrictOffices : ProcessingBuilding
    {
        public DistrictOffices()
            : base()
        {
            cost.goods[Settings.CARVING] = 1;
            cost.goods[Settings.LUMBER] = 1;
            fixedPoint = 3;
        }

        public override void performAbility(GameState gs, List<GameState> dest)
        {
        }
    }
}
