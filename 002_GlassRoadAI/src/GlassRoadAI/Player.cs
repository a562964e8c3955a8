/*
 * Holds one player's part of a search GameState: wheels of goods, a landscape, a hand of
 * specialist cards, the specialist in play with its state code, and a strategy. Methods that
 * branch the search (refreshHand, performSpecialistChoice) never change the state they are given;
 * they add cloned GameStates to a dest list, each tagged with a performedActions string naming the
 * choice made. checkCost, payCost and gain route the eight wheel goods to Wheels and the four land
 * goods (forest, pond, pit, grove) to Landscape. copy fills an existing player from another, and
 * destroy clears references so the object can't be used afterwards.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GlassRoadAI
{
    public class Player
    {
        /// <summary>
        /// Back-reference to the owning state; the same object is handed to the Wheels and
        /// Landscape constructors and passed to the strategy in refreshHand.
        /// </summary>
        public GameState gs;
        public Wheels wheels;
        public Landscape landscape;
        public List<Specialist> specialistsInHand;
        public Specialist currentSpecialist;
        /// <summary>
        /// Holds one of the SpecialistStates codes; performSpecialistChoice sets JUST_PLAYED on
        /// each branch it creates.
        /// </summary>
        public int currentSpecialistState;
        public Strategy strategy;

        /// <summary>
        /// Integer codes stored in currentSpecialistState.
        /// </summary>
        public class SpecialistStates
        {
            public const int JUST_PLAYED = 10;
            public const int FORCED = 20;
            public const int FIRST_ABILITY_PERFORMED = 30;
            public const int SECOND_ABILITY_PERFORMED = 40;
        }

        /// <summary>
        /// Starts with an empty hand; currentSpecialist and strategy stay null until assigned, and
        /// refreshHand needs strategy to be set.
        /// </summary>
        public Player(GameState gs)
        {
            this.gs = gs;
            this.wheels = new Wheels(gs);
            this.landscape = new Landscape(gs);           
            this.specialistsInHand = new List<Specialist>();
        }

        /// <summary>
        /// One generator shared by every Player instance; in this class only randomIndices draws
        /// from it.
        /// </summary>
        static System.Random rng = new System.Random();

        /// <summary>
        /// Copies p into this player's own Wheels and Landscape, so both must still exist (not
        /// destroyed). The hand becomes a new list holding the same Specialist references in the
        /// same order, which lets later RemoveAt calls on the copy leave p's hand intact.
        /// currentSpecialist and strategy are shared references, and gs is left pointing at this
        /// player's own state.
        /// </summary>
        public void copy(Player p)
        {
            this.currentSpecialist = p.currentSpecialist;
            this.currentSpecialistState = p.currentSpecialistState;
            this.strategy = p.strategy;
            this.wheels.copy(p.wheels);
            this.landscape.copy(p.landscape);
            this.specialistsInHand = new List<Specialist>(p.specialistsInHand);
        }

        /// <summary>
        /// Only the landscape is initialised; wheels are left as constructed.
        /// </summary>
        public void init()
        {
            this.landscape.init();
        }

        /// <summary>
        /// Null checks let destroy run safely more than once; after it every other method would
        /// fail on the cleared references.
        /// </summary>
        public void destroy()
        {
            this.gs = null;
            if (wheels != null)
            {
                this.wheels.destroy();
                this.wheels = null;
            }
            if (landscape != null)
            {
                this.landscape.destroy();
                this.landscape = null;
            }
            this.specialistsInHand = null;
            this.currentSpecialist = null;
            this.strategy = null;
        }

        /// <summary>
        /// The strategy writes its candidate states into a temporary list so that only those new
        /// states get tagged, not anything already in dest. Each tag is "reh" followed by the short
        /// class name of every card in that state's resulting hand, e.g. "reh:A:B" for two cards;
        /// splitting the full type name on '.' and taking index 1 yields the name after the
        /// GlassRoadAI namespace.
        /// </summary>
        public void refreshHand(List<GameState> dest)
        {
            List<GameState> tempDest = new List<GameState>();
            this.strategy.chooseCards(this.gs, tempDest);
            foreach (GameState g in tempDest)
            {
                string action = "reh";
                foreach (var item in g.player.specialistsInHand)
                {
                    action += ":" + item.GetType().ToString().Split('.')[1];
                }
                g.performedActions.Add(action);
            }
            dest.AddRange(tempDest);
        }

        /// <summary>
        /// Fisher–Yates shuffle of 0..n-1: walking n down from the top, each slot is swapped with a
        /// random slot at or below it, so every order is equally likely. For n = 3 the start is
        /// [0,1,2], then slot 2 swaps with one of 0..2 and slot 1 with one of 0..1. For n of 0 or 1
        /// the loop never runs and the identity array is returned.
        /// </summary>
        public int[] randomIndices(int n)
        {
            int[] arr = new int[n];
            for (int i = 0; i < n; i++)
            {
                arr[i] = i;
            }
            while (n > 1)
            {
                n--;
                int k = rng.Next(n + 1);
                int value = arr[k];
                arr[k] = arr[n];
                arr[n] = value;
            }
            return arr;
        }

        /// <summary>
        /// Clones the state for every available Specialist
        /// </summary>
        /// <param name="gs"></param>
        /// <param name="dest"></param>
        public virtual void performSpecialistChoice(GameState gs, List<GameState> dest)
        {
            // When the hand holds more cards than the configured maximum, a random permutation
            // decides which cards are tried, so the first maxNumOfConsideredSpecialistCards
            // shuffled indices form a random subset; otherwise cards are tried in hand order.
            bool limited = specialistsInHand.Count > Settings.maxNumOfConsideredSpecialistCards;
            int[] sourceIndices = limited ? randomIndices(specialistsInHand.Count) : null;
            // One cloned state per considered card, never more than the maximum; an empty hand
            // adds nothing to dest.
            for (int i = 0; i < specialistsInHand.Count && i < Settings.maxNumOfConsideredSpecialistCards; i++)
            {
                GameState curr_gs = GameState.getInstance(gs);
                // The index comes from this player's hand but is applied to the clone's hand
                // below, so both must list the cards in the same order, as copy keeps them.
                int sourceIndex = limited ? sourceIndices[i] : i;
                curr_gs.performedActions.Add("chs:" + specialistsInHand[sourceIndex].GetType().ToString().Split('.')[1] );
                curr_gs.player.currentSpecialist = specialistsInHand[sourceIndex];
                curr_gs.player.currentSpecialistState = Player.SpecialistStates.JUST_PLAYED;
                // Removing the card from the clone's own hand list leaves the source hand, and the
                // other branches, unchanged.
                curr_gs.player.specialistsInHand.RemoveAt(sourceIndex);
                // Each branch's cardRound is one more than the source state's, e.g. 2 becomes 3.
                curr_gs.cardRound = 1 + gs.cardRound;

                dest.Add(curr_gs);
            }
        }

        /// <summary>
        /// Points come only from the landscape; goods on the wheels add nothing here.
        /// </summary>
        public float calcPoints()
        {
            return this.landscape.calcPoints();
        }

        /// <summary>
        /// Writes the landscape, the wheels, the short class names of the hand and the current
        /// specialist (blank when none) to the console.
        /// </summary>
        public void print()
        {
            this.landscape.print();
            this.wheels.print();
            System.Console.Write("specialistsInHand: ");
            for (int i = 0; i < this.specialistsInHand.Count; i++)
            {
                System.Console.Write(this.specialistsInHand[i].GetType().ToString().Split('.')[1] + " ");
            }
            System.Console.Write("      ");
            System.Console.WriteLine("currentSpecialist: " + ((this.currentSpecialist != null) ? (this.currentSpecialist.GetType().ToString().Split('.')[1]) : (string.Empty)));
        }

        /// <summary>
        /// An empty cost is affordable without consulting any goods. Otherwise every one of the
        /// twelve goods must pass, the first eight checked on the wheels and the last four on the
        /// landscape; the &amp;&amp; chain stops at the first failure.
        /// </summary>
        public bool checkCost(Goods cost)
        {
            if (cost.isEmpty())
                return true;
            return
                this.wheels.checkGood(Settings.LUMBER, cost.goods[Settings.LUMBER])
                && this.wheels.checkGood(Settings.WOOD, cost.goods[Settings.WOOD])
                && this.wheels.checkGood(Settings.WATER, cost.goods[Settings.WATER])
                && this.wheels.checkGood(Settings.CARVING, cost.goods[Settings.CARVING])
                && this.wheels.checkGood(Settings.WHEELBARROW, cost.goods[Settings.WHEELBARROW])
                && this.wheels.checkGood(Settings.BRICK, cost.goods[Settings.BRICK])
                && this.wheels.checkGood(Settings.WHEEL, cost.goods[Settings.WHEEL])
                && this.wheels.checkGood(Settings.ROPE, cost.goods[Settings.ROPE])
                && this.landscape.checkGood(Settings.FOREST, cost.goods[Settings.FOREST])
                && this.landscape.checkGood(Settings.POND, cost.goods[Settings.POND])
                && this.landscape.checkGood(Settings.PIT, cost.goods[Settings.PIT])
                && this.landscape.checkGood(Settings.GROVE, cost.goods[Settings.GROVE]);
        }

        /// <summary>
        /// Does not check affordability itself, so callers are expected to run checkCost first.
        /// Only positive amounts are paid; zero and negative entries are skipped.
        /// </summary>
        public void payCost(Goods cost)
        {
            if (cost.goods[Settings.LUMBER] > 0)
                this.wheels.pay(Settings.LUMBER, cost.goods[Settings.LUMBER]);
            if (cost.goods[Settings.WOOD] > 0)
                this.wheels.pay(Settings.WOOD, cost.goods[Settings.WOOD]);
            if (cost.goods[Settings.WATER] > 0)
                this.wheels.pay(Settings.WATER, cost.goods[Settings.WATER]);
            if (cost.goods[Settings.CARVING] > 0)
                this.wheels.pay(Settings.CARVING, cost.goods[Settings.CARVING]);
            if (cost.goods[Settings.WHEELBARROW] > 0)
                this.wheels.pay(Settings.WHEELBARROW, cost.goods[Settings.WHEELBARROW]);
            if (cost.goods[Settings.BRICK] > 0)
                this.wheels.pay(Settings.BRICK, cost.goods[Settings.BRICK]);
            if (cost.goods[Settings.WHEEL] > 0)
                this.wheels.pay(Settings.WHEEL, cost.goods[Settings.WHEEL]);
            if (cost.goods[Settings.ROPE] > 0)
                this.wheels.pay(Settings.ROPE, cost.goods[Settings.ROPE]);
            if (cost.goods[Settings.FOREST] > 0)
                this.landscape.payGood(Settings.FOREST, cost.goods[Settings.FOREST]);
            if (cost.goods[Settings.POND] > 0)
                this.landscape.payGood(Settings.POND, cost.goods[Settings.POND]);
            if (cost.goods[Settings.PIT] > 0)
                this.landscape.payGood(Settings.PIT, cost.goods[Settings.PIT]);
            if (cost.goods[Settings.GROVE] > 0)
                this.landscape.payGood(Settings.GROVE, cost.goods[Settings.GROVE]);
        }

        /// <summary>
        /// Land goods are added through landscape.buildGood, so gaining a forest, pond, pit or
        /// grove places it on the landscape rather than adding to a counter; only positive amounts
        /// are applied.
        /// </summary>
        public void gain(Goods cost)
        {
            if (cost.goods[Settings.LUMBER] > 0)
                this.wheels.gain(Settings.LUMBER, cost.goods[Settings.LUMBER]);
            if (cost.goods[Settings.WOOD] > 0)
                this.wheels.gain(Settings.WOOD, cost.goods[Settings.WOOD]);
            if (cost.goods[Settings.WATER] > 0)
                this.wheels.gain(Settings.WATER, cost.goods[Settings.WATER]);
            if (cost.goods[Settings.CARVING] > 0)
                this.wheels.gain(Settings.CARVING, cost.goods[Settings.CARVING]);
            if (cost.goods[Settings.WHEELBARROW] > 0)
                this.wheels.gain(Settings.WHEELBARROW, cost.goods[Settings.WHEELBARROW]);
            if (cost.goods[Settings.BRICK] > 0)
                this.wheels.gain(Settings.BRICK, cost.goods[Settings.BRICK]);
            if (cost.goods[Settings.WHEEL] > 0)
                this.wheels.gain(Settings.WHEEL, cost.goods[Settings.WHEEL]);
            if (cost.goods[Settings.ROPE] > 0)
                this.wheels.gain(Settings.ROPE, cost.goods[Settings.ROPE]);
            if (cost.goods[Settings.FOREST] > 0)
                this.landscape.buildGood(Settings.FOREST, cost.goods[Settings.FOREST]);
            if (cost.goods[Settings.POND] > 0)
                this.landscape.buildGood(Settings.POND, cost.goods[Settings.POND]);
            if (cost.goods[Settings.PIT] > 0)
                this.landscape.buildGood(Settings.PIT, cost.goods[Settings.PIT]);
            if (cost.goods[Settings.GROVE] > 0)
                this.landscape.buildGood(Settings.GROVE, cost.goods[Settings.GROVE]);
        }

    }
}
