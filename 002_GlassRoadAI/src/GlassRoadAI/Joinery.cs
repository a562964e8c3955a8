namespace GlassRoadAI
{
    /// <summary>
    /// Building worth 2 points; its ability spends one each of goods 5 and 9 for four of good 2.
    /// </summary>
    public class Joinery : ProcessingBuilding
    {
        public Joinery()
        {
            cost.goods[0] = 1;
            cost.goods[7] = 3;
            fixedPoint = 2;
            abilityCost.goods[5] = 1;
            abilityCost.goods[9] = 1;
            abilityGain.goods[2] = 4;
        }
    }
}
