/*
 * Searches depth-first from a root game state within a tick budget and returns the state it judges
 * best. gameSearch expands a state into successors, splits its remaining budget evenly among them,
 * recurses, and keeps the best-valued successor in bestChild while releasing the rest. The static
 * nodeDuration estimate is shared across all searches.
 */
using System.Collections.Generic;
using System;

namespace GlassRoadAI
{
    class Simulation
    {
        public int nodes;
        public int formerActionCount;
        public long startTime;
        public double runtime;
        public GameState rootGS;
        /// <summary>
        /// This is 10,000,000, since one TimeSpan tick is 100 ns.
        /// </summary>
        public static double ticksPerSecond = 1d / TimeSpan.FromTicks(1L).TotalSeconds;
        public double maxRuntime = Settings.simulationDuration * ticksPerSecond;
        public long startingMemory;
        public static double nodeDuration = 0;

        public GameState simulate(GameState gs, long startingMemory = 0)
        {
            this.startingMemory = startingMemory;
            nodes = 0;
            formerActionCount = gs.performedActions.Count;
            startTime = DateTime.UtcNow.Ticks;
            runtime = 0;
            if (nodeDuration <= 0)
            {
                // Seeds 1000 ticks (0.1 ms) per node until the first measurement; a value measured
                // by an earlier search is kept.
                nodeDuration = Simulation.ticksPerSecond / 10000;
            }
            rootGS = gs;
            return gameSearch(rootGS, maxRuntime);
        }

        public GameState gameSearch(GameState gs, double duration)
        {

            nodes++;
            List<GameState> states = new List<GameState>();
            // The clock is read only every 1000 nodes, and each reading updates the average ticks
            // per node.
            if (nodes % 1000 == 0)
            {
                runtime = DateTime.UtcNow.Ticks - startTime;
                nodeDuration = runtime / nodes;
            }
            // Returns gs as a leaf in three cases. In the first, it has no cards left or has left
            // the root's card or game round, and its budget share is at most two node costs. In
            // the second, runtime exceeds twice maxRuntime with at least minSimulationDepth new
            // actions. In the third, runtime exceeds three times maxRuntime regardless of depth.
            if (((gs.noMoreCards() || gs.cardRound != rootGS.cardRound || gs.gameRound != rootGS.gameRound) && (duration <= 2 * nodeDuration))
                || ((runtime > 2 * maxRuntime && gs.performedActions.Count - formerActionCount >= Settings.minSimulationDepth)
                    || (runtime > 3 * maxRuntime)))
            {
                return gs;
            }

            if (gs.player.currentSpecialist == null && !gs.noMoreCards())
            {
                gs.startNextRound(states);
            }
            else
            {
                // Building abilities stop being offered after maxConsequtiveBuildingAbilities in a
                // row.
                if (gs.consequtiveBuildingAbilities < Settings.maxConsequtiveBuildingAbilities)
                {
                    gs.player.landscape.performAbilities(gs, states);
                }
                if (gs.player.currentSpecialist != null)
                {
                    states.AddRange(gs.player.currentSpecialist.performActions(gs));
                }
            }

            if (states.Count <= 0)
            {
                return gs;
            }

            // For example, duration 10000, nodeDuration 1000 and 3 successors give each successor
            // 3000 ticks.
            double newDuration = Math.Max(0, duration - nodeDuration) / (states.Count);
            GameState returnState = null;

            foreach (GameState state in states)
            {

                GameState bestChildIn = gameSearch(state, newDuration);
                // A tie goes to the leaf with more actions; bestChild records the direct
                // successor, not that leaf.
                if (returnState == null
                    || bestChildIn.value > returnState.value
                    || bestChildIn.value == returnState.value && bestChildIn.performedActions.Count > returnState.performedActions.Count)
                {

                    returnState = bestChildIn;
                    gs.bestChild = state;
                }
            }

            foreach (GameState state in states)
            {
                if (!ReferenceEquals(state, gs.bestChild))
                    state.release();
            }
            states.Clear();
            // Returns gs itself, releasing and clearing bestChild, in two cases: cards are gone
            // and no leaf beats gs, or minSimulationDepth is reached and gs is strictly better
            // than the best leaf.
            if (returnState == null
                || gs.noMoreCards() && returnState.value <= gs.value
                || gs.performedActions.Count - formerActionCount >= Settings.minSimulationDepth && gs.value > returnState.value)
            {
                gs.bestChild.release();
                gs.bestChild = null;
                return gs;
            }
            else
                return returnState;
        }
    }
}
