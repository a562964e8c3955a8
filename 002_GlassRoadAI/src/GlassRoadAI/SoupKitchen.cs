namespace GlassRoadAI
{
    /// <summary>
    /// Building worth 1 point; its ability turns one of good 4 into two of good 2.
    /// </summary>
    public class SoupKitchen : ProcessingBuilding
    {
        public SoupKitchen()
        {
            cost.goods[5] = 2;
            cost.goods[7] = 2;
            fixedPoint = 1;
            abilityCost.goods[4] = 1;
            abilityGain.goods[2] = 2;
        }
    }
}
