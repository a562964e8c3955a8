namespace GlassRoadAI
{
    /// <summary>
    /// Scores nothing; its ability turns one of good 5 into two of good 1.
    /// </summary>
    public class SandProducer : ProcessingBuilding
    {
        public SandProducer()
        {
            cost.goods[5] = 1;
            cost.goods[7] = 1;
            fixedPoint = 0;
            abilityCost.goods[5] = 1;
            abilityGain.goods[1] = 2;
        }
    }
}
