/*
 * Keeps per-good counts in an int array. gain caps index 0 at 3 and the other slots at 7, then
 * calls rotate. rotate raises index 0 by the smallest of the other counts, up to its cap, and
 * lowers every other count by the same amount. GlassWheel and BrickWheel fix the layout and
 * starting values and add copy and print.
 */
namespace GlassRoadAI
{
    public class Wheel
    {
        public int[] goods;

        public int count()
        {
            int result = 0;
            for (int i = 0; i < goods.Length; i++)
            {
                result += goods[i];
            }
            return result;
        }

        public void destroy()
        {
            goods = null;
        }

        public void pay(int good)
        {
            // Does nothing when the count is already zero or below.
            if (goods[good] <= 0)
                return;
            goods[good]--;
        }

        public void rotate()
        {
            // For example, {0,1,2,3,4,5} has min 1, so index 0 becomes 1 and the rest become
            // {0,1,2,3,4}. Any other slot at 0 blocks the move.
            int min = goods[1];
            for (int i = 2; i < goods.Length; i++)
            {
                if (goods[i] < min)
                    min = goods[i];
            }
            if (min > 0)
            {
                // Keeps index 0 at most 3; when it is already 3 nothing moves.
                int filled = System.Math.Min(min, 3 - goods[0]);
                goods[0] += filled;
                for (int i = 1; i < goods.Length; i++)
                {
                    goods[i] -= filled;
                }
            }
        }

        public void gain(int good, int count)
        {
            // For example, gaining 5 on a good at 4 leaves 7.
            int maximum = good != 0 ? 7 : 3;
            goods[good] = System.Math.Min(maximum, goods[good] + count);
            rotate();
        }

    }

    public class GlassWheel : Wheel
    {
        /// <summary>
        /// GLASS sits at index 0, so glass is what rotate fills.
        /// </summary>
        public static int GLASS = 0, SAND = 1, FOOD = 2, COAL = 3, WATER = 4, WOOD = 5;

        public GlassWheel()
        {
            // SAND starts at 0, so rotate moves nothing at first.
            goods = new int[6];
            goods[GLASS] = 0;
            goods[SAND] = 0;
            goods[FOOD] = 1;
            goods[COAL] = 2;
            goods[WATER] = 3;
            goods[WOOD] = 4;
        }

        public void copy(GlassWheel w)
        {
            // Clone gives this wheel its own array, so later changes do not affect w.
            goods = (int[])(w.goods.Clone());
        }

        public void print()
        {
            System.Console.Write("GlassWheel:");
            System.Console.Write(" glass:" + goods[GLASS]);
            System.Console.Write(" sand:" + goods[SAND]);
            System.Console.Write(" food:" + goods[FOOD]);
            System.Console.Write(" coal:" + goods[COAL]);
            System.Console.Write(" water:" + goods[WATER]);
            System.Console.Write(" wood:" + goods[WOOD]);
        }
    }

    public class BrickWheel : Wheel
    {
        public static int BRICK = 0, COAL = 1, CLAY = 2, FOOD = 3;

        public BrickWheel(BrickWheel w = null)
        {
            // BRICK and COAL start at 0, so rotate moves nothing at first.
            goods = new int[4];
            goods[BRICK] = 0;
            goods[COAL] = 0;
            goods[CLAY] = 1;
            goods[FOOD] = 2;
        }

        public void copy(BrickWheel w)
        {
            goods = (int[])(w.goods.Clone());
        }

        public void print()
        {
            System.Console.Write("BrickWheel:");
            System.Console.Write(" brick:" + goods[BRICK]);
            System.Console.Write(" coal:" + goods[COAL]);
            System.Console.Write(" clay:" + goods[CLAY]);
            System.Console.Write(" food:" + goods[FOOD]);
        }
    }
}
