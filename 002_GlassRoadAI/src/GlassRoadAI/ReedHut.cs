namespace GlassRoadAI
{
    /// <summary>
    /// Costs one of good 7 and scores no points; turns good 8 into two of good 5.
    /// </summary>
    public class ReedHut : ProcessingBuilding
    {
        public ReedHut()
        {
            cost.goods[7] = 1;
            fixedPoint = 0;
            abilityCost.goods[8] = 1;
            abilityGain.goods[5] = 2;
        }
    }
}
