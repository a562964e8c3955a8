/*
 * Costs 2 glass and 4 clay and scores 3 points. Its inherited ability runs when checkCost accepts
 * 1 pit, and then gains 2 clay and 2 sand.
 */
namespace GlassRoadAI
{
    public class LandscapingOffice : ImmediateBuilding
    {
        public LandscapingOffice() : base()
        {
            cost.goods[Goods.GLASS] = 2;
            cost.goods[Goods.CLAY] = 4;
            fixedPoint = 3;
            abilityCost.goods[Goods.PIT] = 1;
            abilityGain.goods[Goods.CLAY] = 2;
            abilityGain.goods[Goods.SAND] = 2;
        }
    }
}
