/*
 * A building costing 2 WOOD, 1 GLASS and 1 BRICK, fixedPoint 3, whose ability costs 1 COAL and
 * gains 2 FOOD.
 */
namespace GlassRoadAI
{
    public class Inn : ProcessingBuilding
    {
        public Inn()
        {
            cost.goods[Goods.WOOD] = 2;
            cost.goods[Goods.GLASS] = 1;
            cost.goods[Goods.BRICK] = 1;
            fixedPoint = 3;
            abilityCost.goods[Goods.COAL] = 1;
            abilityGain.goods[Goods.FOOD] = 2;
        }
    }
}
