namespace GlassRoadAI
{
    /// <summary>
    /// Pays one of good 9 and gains two of good 5 with either ability.
    /// </summary>
    public class Woodcutter : Specialist
    {
        public Woodcutter()
        {
            cost.goods[9] = 1;
            ability0Gain.goods[5] = 2;
            ability1Gain.goods[5] = 2;
        }
    }
}
