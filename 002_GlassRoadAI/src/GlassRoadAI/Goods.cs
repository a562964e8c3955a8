/*
 * Goods is a fixed-size count vector indexed by the constants below. Indices 0 to 7 are goods held
 * on the wheels and 8 to 11 are landscape tiles, so one Goods can hold a cost or gain that mixes
 * both, as pond and pit ability costs do.
 */
using System;

namespace GlassRoadAI
{
    public partial class Goods
    {
        // Wheel goods START
        public const int GLASS = 0;
        public const int SAND = 1;
        public const int FOOD = 2;
        public const int COAL = 3;
        public const int WATER = 4;
        public const int WOOD = 5;
        public const int BRICK = 6;
        public const int CLAY = 7;
        // Wheel goods END
        // Building board goods START
        public const int POND = 8;
        public const int FOREST = 9;
        public const int PIT = 10;
        public const int GROVE = 11;
        // Building board goods END
        public int[] goods = new int[12];

        public Goods()
        {

        }
        
        /// <summary>
        /// True when no entry is positive, so negative entries also count as empty.
        /// </summary>
        public bool isEmpty()
        {
            for (int i = 0; i < goods.Length; i++)
            {
                if (goods[i] > 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Prints the counts back to back without separators, so multi-digit values run together.
        /// </summary>
        public void print()
        {
            for (int i = 0; i < goods.Length; i++)
            {
                Console.Write(goods[i]);
            }
            Console.WriteLine();
        }
    }
}
