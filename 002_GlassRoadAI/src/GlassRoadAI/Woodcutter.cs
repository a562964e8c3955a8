/*
 * A specialist costing 1 FOREST whose two identical abilities each gain 2 WOOD.
 */
namespace GlassRoadAI
{
    public class Woodcutter : Specialist
    {
        public Woodcutter()
        {
            cost.goods[Goods.FOREST] = 1;
            ability0Gain.goods[Goods.WOOD] = 2;
            ability1Gain.goods[Goods.WOOD] = 2;
        }
    }
}
