namespace GlassRoadAI
{
    /// <summary>
    /// Building worth 4 points; its ability turns one of good 3 into two of good 4.
    /// </summary>
    public class Spa : ProcessingBuilding
    {
        public Spa()
        {
            cost.goods[Goods.WOOD] = 2;
            cost.goods[Goods.GLASS] = 2;
            cost.goods[Goods.CLAY] = 3;
            fixedPoint = 4;
            abilityCost.goods[Goods.COAL] = 1;
            abilityGain.goods[Goods.WATER] = 2;
        }
    }
}
