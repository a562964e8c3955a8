namespace GlassRoadAI
{
    /// <summary>
    /// Pays one of good 4 and gains two of good 7 with either ability.
    /// </summary>
    public class ClayWorker : Specialist
    {
        public ClayWorker()
        {
            cost.goods[4] = 1;
            ability0Gain.goods[7] = 2;
            ability1Gain.goods[7] = 2;
        }
    }
}
