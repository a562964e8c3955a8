namespace GlassRoadAI
{
    /// <summary>
    /// Building worth 2 points; its ability turns one of good 7 into two of good 1.
    /// </summary>
    public class SandScreeningPlant : ProcessingBuilding
    {
        public SandScreeningPlant()
        {
            cost.goods[5] = 3;
            cost.goods[6] = 1;
            fixedPoint = 2;
            abilityCost.goods[7] = 1;
            abilityGain.goods[1] = 2;
        }
    }
}
