/*
 * Warehouse costs 2 wood and 3 clay and scores one point for each wheel field, on either wheel,
 * that holds four or more goods.
 */
namespace GlassRoadAI
{
    public class Warehouse : BonusBuilding
    {
        public Warehouse() : base()
        {
            cost.goods[Goods.WOOD] = 2;
            cost.goods[Goods.GLASS] = 0;
            cost.goods[Goods.CLAY] = 3;
            cost.goods[Goods.BRICK] = 0;
        }
        
        public override float calcPoints(Player owner)
        {
            // 1 Point for each Wheel-field that shows four or more Goods.
            int fieldsLargerThanThree = 0;
            // Every entry of both wheels' goods arrays counts as a field. Example: glass-wheel
            // fields of 4 and 5 and a brick-wheel field of 3 give 2 points.
            foreach (int numGoods in owner.wheels.glassWheel.goods)
            {
                if (numGoods > 3)
                {
                    fieldsLargerThanThree++;
                }
            }
            foreach (int numGoods in owner.wheels.brickWheel.goods)
            {
                if (numGoods > 3)
                {
                    fieldsLargerThanThree++;
                }
            }
            return fieldsLargerThanThree;
        }
	}
}
