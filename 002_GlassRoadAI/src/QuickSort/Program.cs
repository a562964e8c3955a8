/*
 * Sorts a fixed nine-element array in place with a recursive quicksort and prints it. Partition
 * takes the leftmost value as pivot, scans inward from both ends, swaps out-of-place pairs and
 * returns the index where the scans meet; QuickSortRecursive then sorts the ranges on each side of
 * that index.
 */
using System;

namespace QuickSort
{
    class Program
    {
        public static int Partition(int[] numbers, int left, int right)
        {
            int pivot = numbers[left];

            while (true)
            {
                while (numbers[left] < pivot)
                    left++;

                while (numbers[right] > pivot)
                    right--;

                if (left < right)
                {
                    int temp = numbers[right];
                    numbers[right] = numbers[left];
                    numbers[left] = temp;
                    // Two values equal to the pivot stop both scans; one steps on so they end.
                    if (numbers[left] == numbers[right])
                        left++;
                }
                else
                {
                    // The scans have met or crossed, so right is the split point. Example: on
                    // 3,8,7,5,2,1,9,6,4 the first call leaves 1,2,3,5,7,8,9,6,4 and returns 2.
                    return right;
                }
            }
        }

        public static void QuickSortRecursive(int[] arr, int left, int right)
        {
            if (left < right)
            {
                int pivot = Partition(arr, left, right);
                
                if (pivot > 1)
                {
                    QuickSortRecursive(arr, left, pivot - 1);
                }
                if (pivot + 1 < right)
                {
                    QuickSortRecursive(arr, pivot + 1, right);
                }
            }
        }
        static void Main(string[] args)
        {
            int[] arr = { 3, 8, 7, 5, 2, 1, 9, 6, 4 };
            int len = 9;

            Console.WriteLine("QuickSort By Recursive Method");

            QuickSortRecursive(arr, 0, len - 1);

            for (int i = 0; i < 9; i++)
            {
                Console.WriteLine(arr[i]);
            }
            Console.WriteLine();
        }
    }
}
