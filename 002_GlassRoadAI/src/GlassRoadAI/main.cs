/*
 * Runs a series of searched games and reports their average points. Each game starts from a fresh
 * GameState. Simulation then searches from the current state, and the loop follows the bestChild
 * chain up to the first step reached through an action starting with chs or reh. The next search
 * starts from that step. A game ends when a search leaves no best child, and that state's points
 * are returned.
 */
using System;

namespace GlassRoadAI
{
    public class main
    {
        
        public static float runSimulation(long startingMemory)
        {
            GameState gs = new GameState();
            gs.init();
            gs.player.strategy = new Strategy2();
            var simulation = new Simulation();
            GameState game = null;
            while(true)
            {
                // Ticks are 100-nanosecond units, so dividing the difference by 10,000,000 gives
                // seconds.
                double time = DateTime.UtcNow.Ticks;
                game = simulation.simulate(gs, startingMemory);
                var timeElapsed = (DateTime.UtcNow.Ticks - time) / 10000000.0;

          
                // Depth is how many more actions the returned state holds than the current one.
                Console.WriteLine("Search Depth: " + (game.performedActions.Count - gs.performedActions.Count));
            
                if(gs.bestChild == null)
                {
                    game = gs;
                    break;
                }
                GameState turn = gs;
                while(true)
                {
                    if(turn.bestChild == null)
                    {
                        break;
                    }
                    bool breakBeforeBuilding = false;
                    for(int i = turn.performedActions.Count; i < turn.bestChild.performedActions.Count; i++)
                    {
                        string action = turn.bestChild.performedActions[i];
                        // Substring(0, 3) needs every action string to have at least three
                        // characters, or it throws ArgumentOutOfRangeException.
                        if(action.Substring(0, 3).CompareTo("chs") == 0 || action.Substring(0, 3).CompareTo("reh") == 0)
                        {
                            breakBeforeBuilding = true;
                        }
                    }
                    // The step containing the matching action is still taken, so the next search
                    // begins just after it.
                    turn = turn.bestChild;
                    if(breakBeforeBuilding)
                    {
                        break;
                    }
                }
                gs = turn;
                Console.WriteLine("Elapsed time: " + timeElapsed);
                Console.WriteLine("nodes:" + simulation.nodes + " depth:" + turn.performedActions.Count + " " + (turn.player.currentSpecialist == null) + " R:" + turn.gameRound + " C:" + turn.cardRound + " V:" + turn.value + " P:" + turn.player.calcPoints());
            }
            game.print();
            return game.player.calcPoints();
        }

        public static void Main()
        {
           
            float sumPoints = 0.0f;
            int numGames = 20;
            // The heap size after a forced collection is passed to every run as its baseline.
            long memory = GC.GetTotalMemory(true);
            for(int i=0;i<numGames;i++) 
            {
                sumPoints += runSimulation(memory);
            }
            Console.WriteLine();
            Console.WriteLine("AVGPOINTS: " + sumPoints/numGames);

        }
    }
}
