namespace GlassRoadAI
{
    /// <summary>
    /// Building with a fixed point value of 3; its ability turns one of good 3 into two of good 2.
    /// </summary>
    public class Inn : ProcessingBuilding
    {
        public Inn()
        {
            cost.goods[5] = 2;
            cost.goods[0] = 1;
            cost.goods[6] = 1;
            fixedPoint = 3;
            abilityCost.goods[3] = 1;
            abilityGain.goods[2] = 2;
        }
    }
}
