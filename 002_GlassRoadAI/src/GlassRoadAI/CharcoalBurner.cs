namespace GlassRoadAI
{
    /// <summary>
    /// Pays one of good 5 and gains three of good 3 with either ability.
    /// </summary>
    public class CharcoalBurner : Specialist
    {
        public CharcoalBurner()
        {
            cost.goods[5] = 1;
            ability0Gain.goods[3] = 3;
            ability1Gain.goods[3] = 3;
        }
    }
}
