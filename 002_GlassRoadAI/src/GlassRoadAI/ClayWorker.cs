/*
 * A specialist costing 1 WATER whose two identical abilities each gain 2 CLAY.
 */
namespace GlassRoadAI
{
    public class ClayWorker : Specialist
    {
        public ClayWorker()
        {
            cost.goods[Goods.WATER] = 1;
            ability0Gain.goods[Goods.CLAY] = 2;
            ability1Gain.goods[Goods.CLAY] = 2;
        }
    }
}
