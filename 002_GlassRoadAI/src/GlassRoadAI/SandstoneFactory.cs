namespace GlassRoadAI
{
    /// <summary>
    /// Building worth 4 points; its ability turns three of good 1 into one of good 6.
    /// </summary>
    public class SandstoneFactory : ProcessingBuilding
    {
        public SandstoneFactory()
        {
            cost.goods[5] = 2;
            cost.goods[6] = 2;
            fixedPoint = 4;
            abilityCost.goods[1] = 3;
            abilityGain.goods[6] = 1;
        }
    }
}
