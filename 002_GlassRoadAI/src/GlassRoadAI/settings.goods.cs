namespace GlassRoadAI
{
    /// <summary>
    /// The goods under the names that Player and the Settings-form buildings use; each stands for
    /// one of the Goods constants, as the logged actions in TestAI and Tutorial show.
    /// </summary>
    public partial class Settings
    {
        public const int LUMBER = Goods.GLASS;
        public const int WOOD = Goods.SAND;
        public const int WATER = Goods.WATER;
        public const int CARVING = Goods.WOOD;
        public const int WHEELBARROW = Goods.BRICK;
        public const int BRICK = Goods.CLAY;
        public const int WHEEL = Goods.FOOD;
        public const int ROPE = Goods.COAL;
        public const int POND = Goods.POND;
        public const int FOREST = Goods.FOREST;
        public const int PIT = Goods.PIT;
        public const int GROVE = Goods.GROVE;
    }
}
