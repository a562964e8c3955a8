namespace GlassRoadAI
{
    /// <summary>
    /// Building worth 1 point; its ability spends one each of goods 4 and 5 for four of good 3.
    /// </summary>
    public class PotashManufacturer : ProcessingBuilding
    {
        public PotashManufacturer()
        {
            cost.goods[5] = 1;
            cost.goods[7] = 1;
            cost.goods[6] = 1;
            fixedPoint = 1;
            abilityCost.goods[4] = 1;
            abilityCost.goods[5] = 1;
            abilityGain.goods[3] = 4;
        }
    }
}
