/*
 * The player's own grid of tiles and buildings, plus three start-building slots. Tiles (Forest,
 * Pond, Pit, Grove) act as landscape goods: countGood, checkGood, payGood, buildGood and
 * buildGoodAtEmpty count, spend and add them. placeBuilding puts new buildings into a start slot,
 * an empty cell or over a tile. Methods that place or remove pieces append a record to the last
 * entry of the owning GameState's action log, so a move's entry must exist first. The scoring and
 * network helpers read the grid for the bonus buildings' calcPoints.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

namespace GlassRoadAI
{
    public partial class Landscape
    {
        /// <summary>
        /// Owning state: its player is the one scored, and its action log receives placement
        /// records.
        /// </summary>
        public GameState gs;
        /// <summary>
        /// Each cell holds a shared Building object, or null for an empty space.
        /// </summary>
        public Building[,] buildings = new Building[Settings.lsHeight, Settings.lsWidth];
        /// <summary>
        /// After init, slots 0, 1 and 2 hold placeholders; placeBuilding swaps each one for either
        /// of two matching buildings.
        /// </summary>
        public Building[] startBuildings = new Building[Settings.lsStartBuildingNum];

        public Landscape(GameState gs)
        {
            this.gs = gs;
        }

        /// <summary>
        /// Starting layout read by init. It must cover the grid size from Settings, and null marks
        /// an empty space.
        /// </summary>
        public static string[,] initialBuildings = {
            { "Forest", "Forest", "Forest", "Forest" },
            { "Grove",  "Pit",    "Forest", "Forest" },
            { "Pond",   null,     "Grove",  "Pond"   },
            { "Pit",    null,     "Forest", "Forest" },
            { "Forest", "Forest", "Forest", "Forest"}};

        /// <summary>
        /// Drops references; any later use of this landscape throws.
        /// </summary>
        public void destroy()
        {
            this.gs = null;
            if (buildings != null) buildings = null;
            if (startBuildings != null) startBuildings = null;
        }

        /// <summary>
        /// Copies cell and slot references, not the buildings, into this landscape's own arrays;
        /// both landscapes must have the same dimensions.
        /// </summary>
        public void copy(Landscape l)
        {
            for (int r = 0; r < height; r++)
            {
                for (int c = 0; c < width; c++)
                {
                    buildings[r, c] = l.buildings[r, c];
                }
            }

            for (int i = 0; i < Settings.lsStartBuildingNum; i++)
            {
                startBuildings[i] = l.startBuildings[i];
            }

        }

        /// <summary>
        /// Only PROCESSING buildings act here. Each may append children of gs to dest, so one call
        /// can add several states or none.
        /// </summary>
        public void performAbilities(GameState gs, List<GameState> dest)
        {
            for (int r = 0; r < height; r++)
            {
                for (int c = 0; c < width; c++)
                {
                    if (buildings[r, c] == null) continue;
                    Building b = buildings[r, c];
                    if (b.type == Building.BuildingType.PROCESSING)
                    {
                        b.performAbility(gs, dest);
                    }
                }
            }
        }

        /// <summary>
        /// Counts grid buildings that are not landscape tiles; start slots are not counted.
        /// </summary>
        public int count()
        {
            int cnt = 0;
            for (int r = 0; r < height; r++)
            {
                for (int c = 0; c < width; c++)
                {
                    if (buildings[r, c] != null && buildings[r, c].type != Building.BuildingType.LANDSCAPE) cnt++;
                }
            }
            return cnt;
        }


        /// <summary>
        /// Sums the start slots' points and every grid piece's points for the owning player; tiles
        /// contribute their default fixed points. All three slots must be filled, as init does.
        /// </summary>
        public float calcPoints()
        {
            float points = 0;

            for (int i = 0; i < startBuildings.Length; i++)
            {
                points += startBuildings[i].calcPoints(this.gs.player);
            }

            for (int r = 0; r < height; r++)
            {
                for (int c = 0; c < width; c++)
                {
                    if (buildings[r, c] == null) continue;
                    points += buildings[r, c].calcPoints(gs.player);
                }
            }

            return points;
        }

        /// <summary>
        /// Fills the slots with placeholders and the grid from initialBuildings by name, so each
        /// cell gets the shared object for that name.
        /// </summary>
        public void init()
        {
            startBuildings[0] = new ForestGlassworks();
            startBuildings[1] = new GlassmakersColony();
            startBuildings[2] = new BrotherhoodOfTheMasons();
            for (int r = 0; r < height; r++)
            {
                for (int c = 0; c < width; c++)
                {
                    if (initialBuildings[r, c] == null)
                    {
                        buildings[r, c] = null;
                    }
                    else
                    {
                        buildings[r, c] = Building.instantiate(initialBuildings[r, c]);
                    }
                }
            }
        }

        /// <summary>
        /// Prints class names padded to 24 characters, the grid first and then the start slots.
        /// </summary>
        public void print()
        {
            for (int r = 0; r < height; r++)
            {
                for (int c = 0; c < width; c++)
                {
                    string str = string.Empty;
                    if (buildings[r, c] != null) str = buildings[r, c].GetType().ToString().Split('.')[1];
                    System.Console.Write(("[" + str + "]").PadRight(24));
                }
                System.Console.WriteLine();
            }
            System.Console.Write("startBuildings:".PadRight(24));
            for (int i = 0; i < startBuildings.Length; i++)
            {
                string str = string.Empty;
                if (startBuildings[i] != null) str = startBuildings[i].GetType().ToString().Split('.')[1];
                System.Console.Write(("[" + str + "]").PadRight(24));
            }
            System.Console.WriteLine();
            System.Console.WriteLine();
        }

        /// <summary>
        /// Dimensions come from the buildings array, so they follow whatever array the landscape
        /// holds.
        /// </summary>
        public int height { get { return this.buildings.GetLength(0); } }
        public int width { get { return this.buildings.GetLength(1); } }


        /// <summary>
        /// Maps a Settings good constant to the tile class that represents it; any other value
        /// throws.
        /// </summary>
        public Type getGoodType(int good)
        {
            switch (good)
            {
                case Settings.POND:
                    return typeof(Pond);
                case Settings.PIT:
                    return typeof(Pit);
                case Settings.FOREST:
                    return typeof(Forest);
                case Settings.GROVE:
                    return typeof(Grove);
                default:
                    throw new Exception("Landscape.getGoodName: Unknown name!");
            }
        }

        /// <summary>
        /// Counts the cells holding the tile class. Forest is halved by integer division, matching
        /// payGood, which removes two cells per forest. Example: the initial 12 Forest cells count
        /// as 6, and 17 would count as 8.
        /// </summary>
        public int countGood(int good)
        {
            int cnt = 0;
            Type goalType = getGoodType(good);
            for (int r = 0; r < height; r++)
            {
                for (int c = 0; c < width; c++)
                {
                    if (buildings[r, c] == null) continue;
                    if (buildings[r, c].GetType() == goalType) cnt++;
                }
            }
            if(goalType == typeof(Forest)) cnt /= 2;
            return cnt;
        }


        /// <summary>
        /// A zero or negative amount passes without counting.
        /// </summary>
        public bool checkGood(int good, int amount)
        {
            if (amount <= 0) return true;
            int cnt = countGood(good);
            return cnt >= amount;
        }

        /// <summary>
        /// Instantiates the tile by its full type name and places it through the owner's landscape.
        /// A successful placement is logged with its row and column; when nothing fits, nothing is
        /// logged.
        /// </summary>
        public void buildGood(int good, int amount)
        {
            Building b = null;
            if (good == Settings.PIT) b = Building.instantiate(typeof(Pit).ToString());
            if (good == Settings.POND) b = Building.instantiate(typeof(Pond).ToString());
            if (good == Settings.GROVE) b = Building.instantiate(typeof(Grove).ToString());

            int[] pos = this.gs.player.landscape.placeBuilding(b);
            if (pos == null)
            {
                return;
            }
            this.gs.performedActions[this.gs.performedActions.Count - 1] = this.gs.performedActions[this.gs.performedActions.Count - 1] + ":bub:" + b.GetType().ToString().Split('.')[1] + ":" + pos[0] + ":" + pos[1];
        }

        /// <summary>
        /// Puts the tile into a cell the caller expects to be empty, throwing otherwise, logs it
        /// and returns null.
        /// </summary>
        public int[] buildGoodAtEmpty(int good, int row, int col)
        {
            Type t = getGoodType(good);
            if (buildings[row, col] != null) throw new Exception("Trying to place building to a non-empty space");
            buildings[row, col] = Building.instantiate(t.ToString());
            this.gs.performedActions[this.gs.performedActions.Count - 1] = this.gs.performedActions[this.gs.performedActions.Count - 1] + ":bub:" + t.ToString().Split('.')[1] + ":" + row + ":" + col;
            return null;
        }

        /// <summary>
        /// Removes one matching tile per call, scanning column by column, logs its position and
        /// returns {row, column}. A non-positive amount returns null with no change, and a missing
        /// tile throws.
        /// </summary>
        public int[] payGood(int good, int amount)
        {
            if (amount <= 0)
                return null;
            Type t = getGoodType(good);
            for (int c = 0; c < width; c++)
            {
                for (int r = 0; r < height; r++)
                {
                    if (buildings[r, c] != null && buildings[r, c].GetType() == t)
                    {
                        buildings[r, c] = null;
                        if (t == typeof(Forest))
                        {
                            // Scanning columns first finds the leftmost Forest, so with the
                            // initial layout the cell to its right is the other Forest of the
                            // pair.
                            buildings[r, c + 1] = null;
                        }
                        this.gs.performedActions[this.gs.performedActions.Count - 1] = this.gs.performedActions[this.gs.performedActions.Count - 1] + ":reb:" + r + ":" + c;
                        return new int[] { r, c };
                    }
                }
            }
            throw new Exception("Cant find the required Good!");
        }

        /// <summary>
        /// Tries to place a brand new building.
        /// Replacing only if there is no blank space.
        /// </summary>
        /// <param name="b"></param>
        public int[] placeBuilding(Building b)
        {
            // ForestHut and Glassworks may go only into slot 0, ArtistsColony and
            // GlassmakersVillage into slot 1, and HouseOfTheBrotherhood and MasonsGuild into slot
            // 2. Each can go in only while its slot still holds the placeholder; otherwise null is
            // returned and nothing changes. A slot placement returns row -1 with the slot index as
            // the column.
            Type t = b.GetType();
                if (t == typeof(ForestHut) || t == typeof(Glassworks))
                {
                    if (this.startBuildings[0].GetType() != typeof(ForestGlassworks))
                        return null;
                    this.startBuildings[0] = b;
                    return new int[] { -1, 0 };
                }
                else
                {
                    if (t == typeof(ArtistsColony) || t == typeof(GlassmakersVillage))
                    {
                        if (this.startBuildings[1].GetType() != typeof(GlassmakersColony))
                            return null;
                        this.startBuildings[1] = b;
                        return new int[] { -1, 1 };
                    }
                    else
                    {
                        if (t == typeof(HouseOfTheBrotherhood) || t == typeof(MasonsGuild))
                        {
                            if (this.startBuildings[2].GetType() != typeof(BrotherhoodOfTheMasons))
                                return null;
                            this.startBuildings[2] = b;
                             return new int[] { -1, 2 };
                        }
                    }
                }

                // Other buildings, and tiles from buildGood, take the first empty cell in
                // row-major order.
                for (int r = 0; r < height; r++)
                {
                    for (int c = 0; c < width; c++)
                    {
                        if (buildings[r, c] == null)
                        {
                            buildings[r, c] = b;
                            return new int[] { r, c };
                        }
                    }
                }

                //replace any non-Production that is not the same
                for (int r = 0; r < height; r++)
                {
                    for (int c = 0; c < width; c++)
                    {
                        // Reached only with a full grid, so every cell is non-null. The first Pit,
                        // Pond or Grove whose class differs from b is overwritten and logged, and
                        // null means nothing could be replaced. Example: placing a Pond on a full
                        // grid replaces the first Pit or Grove, never another Pond.
                        if (buildings[r, c].GetType() == typeof(Pit) || buildings[r, c].GetType() == typeof(Pond) || buildings[r, c].GetType() == typeof(Grove))
                        {
                            if (buildings[r, c].GetType() != t)
                            {
                                buildings[r, c] = b;
                                this.gs.performedActions[this.gs.performedActions.Count - 1] = this.gs.performedActions[this.gs.performedActions.Count - 1] + ":reb:" + r + ":" + c;
                        return new int[] { r, c };
                            }
                        }
                    }
                }

            return null;
        }


        /// <summary>
        /// Returns the number of largest group og goods of the given type
        /// neighboring each other.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public int determineLargestConnectedNetwork(Type type)
        {
            int[,] visited = new int[height, width];
            for (int r = 0; r < visited.GetLength(0); r++)
            {
                for (int c = 0; c < visited.GetLength(1); c++)
                {
                    visited[r, c] = 0;
                }
            }
            // The queue holds row and column as consecutive entries, so every enqueue and dequeue
            // comes in pairs.
            Queue<int> q = new Queue<int>();
            int largest = 0;
            for (int r = 0; r < height; r++)
            {
                for (int c = 0; c < width; c++)
                {
                    // Each unvisited cell of the type starts a breadth-first flood over orthogonal
                    // neighbours of the same type.
                    if (buildings[r, c]==null || buildings[r, c].GetType() != type || visited[r, c] == 1)
                    {
                        continue;
                    }
                    q.Clear();
                    q.Enqueue(r);
                    q.Enqueue(c);
                    int curr_num = 0;
                    while (q.Count > 0)
                    {
                        int aR = q.Dequeue();
                        int aC = q.Dequeue();
                        // A cell can be queued twice before it is visited; this check keeps it
                        // from being counted twice.
                        if (visited[aR, aC] == 1) continue;
                        curr_num++;
                        visited[aR, aC] = 1;
                        if (aR > 0)
                        {
                            if (buildings[aR - 1, aC] != null && visited[aR - 1, aC] == 0 && buildings[aR - 1, aC].GetType() == type)
                            {
                                q.Enqueue(aR - 1);
                                q.Enqueue(aC);
                            }
                        }
                        if (aC > 0)
                        {
                            if (buildings[aR, aC - 1] != null && visited[aR, aC - 1] == 0 && buildings[aR, aC - 1].GetType() == type)
                            {
                                q.Enqueue(aR);
                                q.Enqueue(aC - 1);
                            }
                        }
                        if (aR < height - 1)
                        {
                            if (buildings[aR + 1, aC] != null && visited[aR + 1, aC] == 0 && buildings[aR + 1, aC].GetType() == type)
                            {
                                q.Enqueue(aR + 1);
                                q.Enqueue(aC);
                            }
                        }
                        if (aC < width - 1)
                        {
                            if (buildings[aR, aC + 1] != null && visited[aR, aC + 1] == 0 && buildings[aR, aC + 1].GetType() == type)
                            {
                                q.Enqueue(aR);
                                q.Enqueue(aC + 1);
                            }
                        }
                    }
                    // Example: Groves at (0,0), (0,1) and (2,2) form groups of 2 and 1, so 2 is
                    // returned. With no matching cell, 0 is returned.
                    largest = Math.Max(curr_num, largest);
                }
            }
            return largest;
        }

        /// <summary>
        /// Counts grid pieces that are not tiles, plus each start slot whose placeholder has been
        /// replaced.
        /// </summary>
        public int countBuildedBuildings()
        {
            int result = 0;
            for (int r = 0; r < height; r++)
            {
                for (int c = 0; c < width; c++)
                {
                    if(buildings[r,c] != null && 
                        buildings[r,c].GetType() != typeof(Pit) && 
                        buildings[r, c].GetType() != typeof(Pond) &&
                        buildings[r, c].GetType() != typeof(Grove) &&
                        buildings[r, c].GetType() != typeof(Forest))
                    {
                        result++;
                    }
                }
            }
            if (startBuildings[0].GetType() != typeof(ForestGlassworks))
                result++;
            if (startBuildings[1].GetType() != typeof(GlassmakersColony))
                result++;
            if(startBuildings[2].GetType() != typeof(BrotherhoodOfTheMasons))
                result++;
            return result;
        }

        /// <summary>
        /// Counts grid buildings in the PROCESSING category; start slots are not checked.
        /// </summary>
        public int countProcessingBuildings()
        {
            int result = 0;
            for (int r = 0; r < height; r++)
            {
                for (int c = 0; c < width; c++)
                {
                    if (buildings[r, c] != null &&
                        buildings[r, c].type == Building.BuildingType.PROCESSING )
                    {
                        result++;
                    }
                }
            }
            return result;
        }
    }
}
