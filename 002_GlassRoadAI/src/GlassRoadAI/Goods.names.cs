namespace GlassRoadAI
{
    /// <summary>
    /// The cost names of the bonus buildings that list WOOD, CROP, TRUNCHEON, GRAVEL in the place
    /// of WOOD, GLASS, CLAY, BRICK.
    /// </summary>
    public partial class Goods
    {
        public const int CROP = GLASS;
        public const int TRUNCHEON = CLAY;
        public const int GRAVEL = BRICK;
    }
}
