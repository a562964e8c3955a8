namespace GlassRoadAI
{
    /// <summary>
    /// Building worth 1 point; its ability turns one of good 8 into two of good 3.
    /// </summary>
    public class SwampHut : ProcessingBuilding
    {
        public SwampHut()
        {
            cost.goods[Goods.CLAY] = 2;
            fixedPoint = 1;
            abilityCost.goods[Goods.POND] = 1;
            abilityGain.goods[Goods.COAL] = 2;
        }
    }
}
