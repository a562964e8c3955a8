namespace GlassRoadAI
{
    public partial class Landscape
    {
        /// <summary>
        /// Landscape tiles under the names Estate counts them by.
        /// </summary>
        public enum LandscapeGood
        {
            GRAZING = Goods.POND,
            FORESTRY = Goods.FOREST,
            ARABLE = Goods.PIT
        }
    }
}
