namespace GlassRoadAI
{
    /// <summary>
    /// Building worth 1 point; its ability turns one of good 4 into two of good 2.
    /// </summary>
    public class SoupKitchen : ProcessingBuilding
    {
        public SoupKitchen()
        {
            cost.goods[Goods.WOOD] = 2;
            cost.goods[Goods.CLAY] = 2;
            fixedPoint = 1;
            abilityCost.goods[Goods.WATER] = 1;
            abilityGain.goods[Goods.FOOD] = 2;
        }
    }
}
