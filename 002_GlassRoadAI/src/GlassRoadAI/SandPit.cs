namespace GlassRoadAI
{
    /// <summary>
    /// Costs one of good 4, scores nothing, and turns good 4 into two of good 1.
    /// </summary>
    public class SandPit : ProcessingBuilding
    {
        public SandPit()
        {
            cost.goods[4] = 1;
            fixedPoint = 0;
            abilityCost.goods[4] = 1;
            abilityGain.goods[1] = 2;
        }
    }
}
