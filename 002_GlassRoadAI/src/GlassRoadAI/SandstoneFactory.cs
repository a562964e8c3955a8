/*
 * A building costing 2 WOOD and 2 BRICK, fixedPoint 4, whose ability costs 3 SAND and gains 1
 * BRICK.
 */
namespace GlassRoadAI
{
    public class SandstoneFactory : ProcessingBuilding
    {
        public SandstoneFactory()
        {
            cost.goods[Goods.WOOD] = 2;
            cost.goods[Goods.BRICK] = 2;
            fixedPoint = 4;
            abilityCost.goods[Goods.SAND] = 3;
            abilityGain.goods[Goods.BRICK] = 1;
        }
    }
}
