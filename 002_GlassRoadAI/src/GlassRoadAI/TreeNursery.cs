namespace GlassRoadAI
{
    /// <summary>
    /// Scores nothing; it turns one of good 11 into two of good 5 and one of good 2.
    /// </summary>
    public class TreeNursery : ProcessingBuilding
    {
        public TreeNursery()
        {
            cost.goods[7] = 2;
            fixedPoint = 0;
            abilityCost.goods[11] = 1;
            abilityGain.goods[5] = 2;
            abilityGain.goods[2] = 1;
        }
    }
}
