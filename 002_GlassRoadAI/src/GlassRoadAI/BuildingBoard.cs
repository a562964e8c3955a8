/*
 * Holds the shared building market: a grid whose row 0 shows processing, row 1 immediate and row 2
 * bonus cards, each row refilled at random from its own stack. init instantiates every listed name
 * into the stacks and deals the first display. refreshBoard fills only empty cells, so cards left
 * from earlier rounds stay. copy gives each search state its own grid and lists while sharing the
 * building objects, so a child's refresh leaves its parent unchanged.
 */
using System;
using System.Collections.Generic;

namespace GlassRoadAI
{
    public class BuildingBoard
    {
        public int height
        {
            get
            {
                return buildings.GetLength(0);
            }
        }
        public int width
        {
            get
            {
                return buildings.GetLength(1);
            }
        }

        /// <summary>
        /// Sized from Settings; copy takes the size of the board it copies.
        /// </summary>
        public Building[,] buildings = new Building[Settings.bbHeight, Settings.bbWidth];
        /// <summary>
        /// Undrawn cards. Each draw removes its card from the stack, so a card sits either on the
        /// grid or in its stack.
        /// </summary>
        public List<Building> processingBuildingStack = new List<Building>();
        public List<Building> immediateBuildingStack = new List<Building>();
        public List<Building> bonusBuildingStack = new List<Building>();


        public BuildingBoard()
        {
        }

        /// <summary>
        /// Drops all references so a discarded state holds nothing; any later use of this board
        /// throws.
        /// </summary>
        public void destroy()
        {
            processingBuildingStack = null;
            immediateBuildingStack = null;
            bonusBuildingStack = null;
            buildings = null;
        }
        
        public void copy(BuildingBoard b)
        {
            // Clone copies the array shallowly: cells point at the same Building objects while the
            // array itself is new.
            buildings = (Building[,])b.buildings.Clone();
            processingBuildingStack = new List<Building>(b.processingBuildingStack);
            immediateBuildingStack = new List<Building>(b.immediateBuildingStack);
            bonusBuildingStack = new List<Building>(b.bonusBuildingStack);
        }

        public void init()
        {
            processingBuildingStack = new List<Building>();
            immediateBuildingStack = new List<Building>();
            bonusBuildingStack = new List<Building>();

            foreach (string bName in Building.processingBuildingNames)
            {
                processingBuildingStack.Add(Building.instantiate(bName));
            }

            foreach (string bName in Building.immediateBuildingNames)
            {
                immediateBuildingStack.Add(Building.instantiate(bName));
            }

            foreach (string bName in Building.bonusBuildingNames)
            {
                bonusBuildingStack.Add(Building.instantiate(bName));
            }

            refreshBoard();
        }

        /// <summary>
        /// For each column, fills an empty cell in rows 0, 1 and 2 with a card drawn uniformly from
        /// the matching stack; a row whose stack is empty keeps its gaps. Example: with one empty
        /// row-1 cell and 30 immediate cards left, one of the 30 moves onto the grid and 29 remain.
        /// Rows 0 to 2 are indexed directly, so the grid needs at least three rows.
        /// </summary>
        public void refreshBoard()
        {
            Random rnd = new Random();

            for (int c = 0; c < width; c++)
            {
                if (buildings[0, c] == null && processingBuildingStack.Count > 0)
                {
                    int rndIx = rnd.Next(0, processingBuildingStack.Count);
                    buildings[0, c] = processingBuildingStack[rndIx];
                    processingBuildingStack.RemoveAt(rndIx);
                }

                if (buildings[1, c] == null && immediateBuildingStack.Count > 0)
                {
                    int rndIx = rnd.Next(0, immediateBuildingStack.Count);
                    buildings[1, c] = immediateBuildingStack[rndIx];
                    immediateBuildingStack.RemoveAt(rndIx);
                }

                if (buildings[2, c] == null && bonusBuildingStack.Count > 0)
                {
                    int rndIx = rnd.Next(0, bonusBuildingStack.Count);
                    buildings[2, c] = bonusBuildingStack[rndIx];
                    bonusBuildingStack.RemoveAt(rndIx);
                }
            }
        }

        /// <summary>
        /// Prints each cell as the class name after the namespace, padded to 24 characters, and
        /// prints '[ ]' for empty cells.
        /// </summary>
        public void print()
        {
            for (int r = 0; r < height; r++)
            {
                for (int c = 0; c < width; c++)
                {
                    if (buildings[r, c] != null)
                    {
                        Console.Write(("[" + buildings[r, c].GetType().ToString().Split('.')[1] + "]").PadRight(24));
                    }
                    else
                    {
                        Console.Write("[ ]".PadRight(24));
                    }
                }
                Console.WriteLine();
            }
            Console.WriteLine();
        }
    }
}
