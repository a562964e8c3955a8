/*
 * A specialist with no cost set whose second ability gains 1 CLAY and 1 WOOD.
 */
namespace GlassRoadAI
{
    public class FeudalLord : Specialist
    {
        public FeudalLord()
        {
            equivalentAbilities = false;
            ability1Gain.goods[Goods.CLAY] = 1;
            ability1Gain.goods[Goods.WOOD] = 1;
        }
    }
}
