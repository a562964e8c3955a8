namespace GlassRoadAI
{
    /// <summary>
    /// Building worth 4 points; its ability turns one of good 3 into two of good 4.
    /// </summary>
    public class Spa : ProcessingBuilding
    {
        public Spa()
        {
            cost.goods[5] = 2;
            cost.goods[0] = 2;
            cost.goods[7] = 3;
            fixedPoint = 4;
            abilityCost.goods[3] = 1;
            abilityGain.goods[4] = 2;
        }
    }
}
