namespace GlassRoadAI
{
    /// <summary>
    /// Building worth 2 points; its ability turns one of good 9 into two of good 5.
    /// </summary>
    public class Sawmill : ProcessingBuilding
    {
        public Sawmill()
        {
            cost.goods[5] = 1;
            cost.goods[7] = 2;
            cost.goods[6] = 2;
            fixedPoint = 2;
            abilityCost.goods[9] = 1;
            abilityGain.goods[5] = 2;
        }
    }
}
