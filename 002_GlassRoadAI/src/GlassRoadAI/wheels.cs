/*
 * Holds goods on two wheels, a glass wheel and a brick wheel, behind one set of good ids. pay and
 * gain route each id to its wheel. Food and coal exist on both wheels, so pay takes from the wheel
 * holding more and gain adds to the wheel holding fewer, with ties going to glass. Each pay or
 * gain appends a record to the last entry of the owning GameState's performedActions, so that list
 * must hold at least one entry first. countGood sums food and coal over both wheels.
 */
using System;
namespace GlassRoadAI
{
    public class Wheels
    {
        /// <summary>
        /// Good ids used by callers; pay, gain and countGood switch on these.
        /// </summary>
        public const int GLASS = 0;
        public const int SAND = 1;
        public const int FOOD = 2;
        public const int COAL = 3;
        public const int WATER = 4;
        public const int WOOD = 5;
        public const int BRICK = 6;
        public const int CLAY = 7;
        /// <summary>
        /// Owning state, used here only to append action records; destroy sets it to null.
        /// </summary>
        public GameState gs;
        public BrickWheel brickWheel = new BrickWheel(null);
        public GlassWheel glassWheel = new GlassWheel();

        public Wheels(GameState gs)
        {
            this.gs = gs;
        }

        /// <summary>
        /// Each field is checked before it is released, so a second call does nothing; after the
        /// first call, the object must not be used for pay, gain, count or copy.
        /// </summary>
        public void destroy()
        {
            if (brickWheel != null)
            {
                brickWheel.destroy();
                brickWheel = null;
            }
            if (glassWheel != null)
            {
                glassWheel.destroy();
                glassWheel = null;
            }
            gs = null;
        }

        /// <summary>
        /// Delegates to each wheel's copy with the other object's matching wheel; gs is not
        /// touched.
        /// </summary>
        public void copy(Wheels w)
        {
            brickWheel.copy(w.brickWheel);
            glassWheel.copy(w.glassWheel);
        }
        public int count()
        {
            return glassWheel.count() + brickWheel.count();
        }
        public void print()
        {
            glassWheel.print();
            Console.Write("       ");
            brickWheel.print();
            Console.WriteLine();
        }

        /// <summary>
        /// Pays one unit at a time: a count above 1 recurses once per unit, so each unit is
        /// recorded separately with count 1. For example, pay(SAND, 3) appends :pay:glw:san:1 three
        /// times. A count of 0 or less records nothing.
        /// </summary>
        public void pay(int good, int count =1)
        {
            if(count <= 0)
            {
                return;
            }

            if (count > 1)
            {
                for (int i = 0; i < count; i++)
                {
                    pay(good, 1);
                }
                
                return;
            }

            // The defaults cover the glass wheel; only the brick branches overwrite wheel.
            string symbol = string.Empty;
            string wheel = "glw";

            switch (good)
            {
                case GLASS: glassWheel.pay(GlassWheel.GLASS); symbol = "gla"; break;
                case SAND: glassWheel.pay(GlassWheel.SAND); symbol = "san"; break;
                case BRICK: brickWheel.pay(BrickWheel.BRICK); wheel = "brw"; symbol = "bri"; break;
                case CLAY: brickWheel.pay(BrickWheel.CLAY); wheel = "brw"; symbol = "cla"; break;
                case WATER: glassWheel.pay(GlassWheel.WATER); symbol = "wat"; break;
                case WOOD: glassWheel.pay(GlassWheel.WOOD); symbol = "woo"; break;
                case FOOD:
                    // Takes food from the wheel holding more, with ties going to glass. With 2 on
                    // glass and 3 on brick, the brick wheel pays.
                    if (glassWheel.goods[GlassWheel.FOOD] >= brickWheel.goods[BrickWheel.FOOD])
                    {
                        glassWheel.pay(GlassWheel.FOOD);
                        symbol = "foo";
                    }
                    else
                    {
                        brickWheel.pay(BrickWheel.FOOD);
                        wheel = "brw";
                        symbol = "foo";
                    }
                    break;
                case COAL:
                    if (glassWheel.goods[GlassWheel.COAL] >= brickWheel.goods[BrickWheel.COAL])
                        {
                            glassWheel.pay(GlassWheel.COAL);
                            symbol = "coa";
                        }
                        else
                        {
                            brickWheel.pay(BrickWheel.COAL);
                            wheel = "brw";
                            symbol = "coa";
                        }
                        break;
            }
            // Appends to the last action record instead of adding a new entry, so the payment is
            // recorded under the action in progress.
            gs.performedActions[gs.performedActions.Count - 1] += ":pay:" + wheel + ":" + symbol + ":" + count;
        }

        /// <summary>
        /// Unlike pay, adds the whole count in one call and records it once with that count.
        /// </summary>
        public void gain(int good, int count)
        {
            if(count <= 0)
            {
                return;
            }
            string symbol = string.Empty;
            string wheel = "glw";
            switch (good)
            {
                case GLASS: glassWheel.gain(GlassWheel.GLASS,count); symbol = "gla"; break;
                case SAND: glassWheel.gain(GlassWheel.SAND, count); symbol = "san";  break;
                case BRICK: brickWheel.gain(BrickWheel.BRICK, count); wheel = "brw"; symbol = "bri"; break;
                case CLAY: brickWheel.gain(BrickWheel.CLAY, count); wheel = "brw"; symbol = "cla"; break;
                case WATER: glassWheel.gain(GlassWheel.WATER, count); symbol = "wat"; break;
                case WOOD: glassWheel.gain(GlassWheel.WOOD, count); symbol = "woo"; break;
                case FOOD:
                    // Food goes to the wheel holding less, with ties going to glass. With 4 on
                    // glass and 1 on brick, brick gains; together with pay this keeps the two
                    // wheels' food close.
                    if (glassWheel.goods[GlassWheel.FOOD] <= brickWheel.goods[BrickWheel.FOOD])
                    {
                        glassWheel.gain(GlassWheel.FOOD, count);
                        symbol = "foo";
                    }
                    else
                    {
                        brickWheel.gain(BrickWheel.FOOD, count);
                        wheel = "brw";
                        symbol = "foo";
                    }
                    break;
                case COAL:
                    if (glassWheel.goods[GlassWheel.COAL] <= brickWheel.goods[BrickWheel.COAL]) 
                    {
                        glassWheel.gain(GlassWheel.COAL,count);
                        symbol = "coa";
                    }
                    else
                    {
                        brickWheel.gain(BrickWheel.COAL, count);
                        wheel = "brw";
                        symbol = "coa";   
                    }
                    break;
            }
            gs.performedActions[gs.performedActions.Count - 1] += ":gai:" +wheel + ":"+ symbol + ":" + count ;
        }
        
        /// <summary>
        /// A zero or negative requirement is always met, even for an id countGood would reject.
        /// </summary>
        public bool checkGood(int good, int amount)
        {
            if(amount <= 0)
            {
                return true;
            }

            return countGood(good) >= amount;
        }

        /// <summary>
        /// Food and coal are the sum over both wheels, matching how pay draws from either; any
        /// other id throws.
        /// </summary>
        public int countGood(int good)
        {
            switch (good)
            {
                case GLASS: return glassWheel.goods[GlassWheel.GLASS];
                case SAND: return glassWheel.goods[GlassWheel.SAND];
                case BRICK: return brickWheel.goods[BrickWheel.BRICK];
                case CLAY: return brickWheel.goods[BrickWheel.CLAY];
                case WATER: return glassWheel.goods[GlassWheel.WATER];
                case WOOD: return glassWheel.goods[GlassWheel.WOOD];
                case FOOD: return glassWheel.goods[GlassWheel.FOOD] + brickWheel.goods[BrickWheel.FOOD];
                case COAL: return glassWheel.goods[GlassWheel.COAL] + brickWheel.goods[BrickWheel.COAL];
            }
            throw new Exception("Wheels::countGoods");
        }
    }
}
