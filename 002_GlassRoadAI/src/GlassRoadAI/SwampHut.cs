namespace GlassRoadAI
{
    /// <summary>
    /// Building worth 1 point; its ability turns one of good 8 into two of good 3.
    /// </summary>
    public class SwampHut : ProcessingBuilding
    {
        public SwampHut()
        {
            cost.goods[7] = 2;
            fixedPoint = 1;
            abilityCost.goods[8] = 1;
            abilityGain.goods[3] = 2;
        }
    }
}
