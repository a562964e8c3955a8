/*
 * A specialist costing 1 WOOD whose two identical abilities each gain 3 COAL.
 */
namespace GlassRoadAI
{
    public class CharcoalBurner : Specialist
    {
        public CharcoalBurner()
        {
            cost.goods[Goods.WOOD] = 1;
            ability0Gain.goods[Goods.COAL] = 3;
            ability1Gain.goods[Goods.COAL] = 3;
        }
    }
}
