namespace GlassRoadAI
{
    /// <summary>
    /// Pays one of good 9; ability 1 gives two of good 3, ability 2 two of good 2.
    /// </summary>
    public class SlashAndBurnFarmer : Specialist
    {
        public SlashAndBurnFarmer()
        {
            equivalentAbilities = false;
            cost.goods[Goods.FOREST] = 1;
            ability0Gain.goods[Goods.COAL] = 2;
            ability1Gain.goods[Goods.FOOD] = 2;
        }
    }
}
