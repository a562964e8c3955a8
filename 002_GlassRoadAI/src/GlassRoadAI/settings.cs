/*
 * Shared static values: grid dimensions, starting building count, game and card rounds, hand size,
 * and timing and depth limits for the search. They are public static fields, so a change made at
 * run time is seen by every later reader.
 */
namespace GlassRoadAI
{
    public partial class Settings
    {
        public static int lsHeight = 5;
        public static int lsWidth = 4;

        public static int bbHeight = 3;
        public static int bbWidth = 5;

        public static int lsStartBuildingNum = 3;

        public static int gameRounds = 4;
        public static int cardRounds = 5;
       
        public static int specialistsInHand  = 5;

        public static float simulationDuration = 1.0f;
        public static int maxConsequtiveBuildingAbilities = 3;


        public static int minSimulationDepth = 7;

        public static int maxNumOfConsideredSpecialistCards = 5;
        public static int maxNumOfConsideredHands = 3;
    }
}
