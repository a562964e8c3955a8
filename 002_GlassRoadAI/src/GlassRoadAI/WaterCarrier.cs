namespace GlassRoadAI
{
    /// <summary>
    /// Pays one of good 2; both abilities give two of good 4, plus good 5 or good 1.
    /// </summary>
    public class WaterCarrier : Specialist
    {
        public WaterCarrier()
        {
            cost.goods[2] = 1;
            equivalentAbilities = false;
            ability0Gain.goods[4] = 2;
            ability0Gain.goods[5] = 1;
            ability1Gain.goods[4] = 2;
            ability1Gain.goods[1] = 1;
        }
    }
}
