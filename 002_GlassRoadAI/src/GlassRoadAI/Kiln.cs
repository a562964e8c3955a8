namespace GlassRoadAI
{
    /// <summary>
    /// Building worth 3 points; its ability turns one of good 3 into two of good 7.
    /// </summary>
    public class Kiln : ProcessingBuilding
    {
        public Kiln()
        {
            cost.goods[5] = 2;
            cost.goods[6] = 2;
            fixedPoint = 3;
            abilityCost.goods[3] = 1;
            abilityGain.goods[7] = 2;
        }
    }
}
