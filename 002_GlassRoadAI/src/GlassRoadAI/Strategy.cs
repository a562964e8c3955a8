/*
 * Generates candidate specialist hands at the start of a round. Each chooseCards call adds
 * Settings.maxNumOfConsideredHands states to dest, each with a fresh hand list. Strategy1 draws
 * new random hands on every call. Strategy2 draws the hands for every game round once in its
 * constructor and returns the same ones for a given round each time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GlassRoadAI
{
    public abstract class Strategy
    {
        public abstract void chooseCards(GameState gs, List<GameState> dest);
    }

    public class Strategy1 : Strategy
    {
        static Random rnd = new Random();

        public override void chooseCards(GameState gs, List<GameState> dest)
        {
            for (int i = 0; i < Settings.maxNumOfConsideredHands; i++)
            {
                List<String> specialistSet1 = new List<string>() { "ClayWorker", "CharcoalBurner", "WaterCarrier", "FishFarmer", "FuelCollector", "Woodcutter", "SlashAndBurnFarmer", "ForestManager", "FeudalLord", "PondBuilder", "PitWorker" };
                List<String> specialistSet2 = new List<string>() { "Carpenter", "Builder", "Supplier", "Cultivator" };
                GameState newState = GameState.getInstance(gs);
                newState.player.specialistsInHand = new List<Specialist>();
                // The second list supplies 2 cards in game rounds 0 and 1 and 3 from round 2 on.
                int numberOfFinReward = gs.gameRound < 2 ? 2 : 3;
                // Cards are drawn without replacement. specialistsInHand minus this count must not
                // exceed the 11 names in the first list, nor this count the 4 in the second;
                // indexing an emptied list throws.
                for (int j = 0; j < Settings.specialistsInHand - numberOfFinReward; j++)
                {
                    int index = rnd.Next(0, specialistSet1.Count);
                    newState.player.specialistsInHand.Add(Specialist.instantiate(specialistSet1[index]));
                    specialistSet1.RemoveAt(index);
                }
                for (int j = 0; j < numberOfFinReward; j++)
                {
                    int index = rnd.Next(0, specialistSet2.Count);
                    newState.player.specialistsInHand.Add(Specialist.instantiate(specialistSet2[index]));
                    specialistSet2.RemoveAt(index);
                }
                dest.Add(newState);
            }
        }

    }

    public class Strategy2 : Strategy
    {
        static Random rnd = new Random();
        /// <summary>
        /// A flat list of gameRounds × maxNumOfConsideredHands hands, grouped by round.
        /// </summary>
        protected List<List<Specialist>> hands = new List<List<Specialist>>();

        public Strategy2()
        {
            for (int i = 0; i < Settings.gameRounds; i++)
            {
                for (int j = 0; j < Settings.maxNumOfConsideredHands; j++)
                {
                    List<String> set1 = new List<string>() { "Carpenter", "Woodcutter", "SlashAndBurnFarmer" };
                    List<String> set2 = new List<string>() { "ClayWorker", "CharcoalBurner", "WaterCarrier", "FishFarmer", "FuelCollector", "ForestManager", "FeudalLord", "PondBuilder", "PitWorker" };
                    List<String> set3 = new List<string>() { "Builder", "Supplier", "Cultivator" };
                    List<Specialist> hand = new List<Specialist>();
                    int numberOfFinReward = i < 2 ? 2 : 3;

                    // One card comes from set1. Drawing Carpenter lowers the count taken from set3
                    // by one, so in round 3 two are taken instead of three.
                    int index = rnd.Next(0, set1.Count);
                    if (set1[index].Equals("Carpenter"))
                    {
                        numberOfFinReward--;
                    }
                    hand.Add(Specialist.instantiate(set1[index]));
                    set1.RemoveAt(index);

                    for (int k = 0; k < numberOfFinReward; k++)
                    {
                        index = rnd.Next(0, set3.Count);
                        hand.Add(Specialist.instantiate(set3[index]));
                        set3.RemoveAt(index);
                    }

                    // The rest of the hand is filled from set2 up to Settings.specialistsInHand.
                    while (hand.Count < Settings.specialistsInHand)
                    {
                        index = rnd.Next(0, set2.Count);
                        hand.Add(Specialist.instantiate(set2[index]));
                        set2.RemoveAt(index);
                    }
                    hands.Add(hand);
                }
            }
        }

        public override void chooseCards(GameState gs, List<GameState> dest)
        {
            for (int i = 0; i < Settings.maxNumOfConsideredHands; i++)
            {
                GameState newState = GameState.getInstance(gs);
                newState.player.specialistsInHand = new List<Specialist>();
                // Round r's hands start at r × maxNumOfConsideredHands; with 5 hands per round,
                // round 2 and i = 3 read hand 13. The Specialist objects are the shared cached
                // instances.
                foreach (Specialist specialist in hands[(i + (gs.gameRound * Settings.maxNumOfConsideredHands))])
                {
                    newState.player.specialistsInHand.Add(specialist);
                }
                dest.Add(newState);
            }
        }
    }
}
