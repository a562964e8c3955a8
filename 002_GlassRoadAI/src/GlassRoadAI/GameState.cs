/*
 * A node of the game-tree search: one player's state, the building market, round counters and a
 * log of the actions that led here. getInstance reuses pooled objects and copies a parent into
 * them, and moves append such children to a list. release returns a node and its bestChild chain
 * to the pool. value scores a node by points plus small bonuses for buildings and goods, divided
 * by how far the game has run. The score is cached until the next copy.
 */
using System;
using System.Collections.Generic;

namespace GlassRoadAI
{
    public partial class GameState
    {
        public Player player;
        public BuildingBoard buildingBoard = new BuildingBoard();
        public int gameRound;
        public int cardRound;
        /// <summary>
        /// Length of the current run of building abilities. copy resets it to 0, and the base
        /// ability and Boathouse set it to the parent's count plus one.
        /// </summary>
        public int consequtiveBuildingAbilities;
        /// <summary>
        /// Successor kept by the search; release frees it together with this node.
        /// </summary>
        public GameState bestChild;
        public List<string> performedActions = new List<string>();
        /// <summary>
        /// Pool of released states; getInstance takes from the front.
        /// </summary>
        public static List<GameState> freeInstances = new List<GameState>();
        /// <summary>
        /// Cached score; a negative value makes value recompute it.
        /// </summary>
        protected float _value = -1f;

        public GameState()
        {
            player = new Player(this);
        }

        /// <summary>
        /// Passing null gives a pooled or new state without copying. Otherwise every field that
        /// copy handles is overwritten from the parent, so a pooled object's old contents do not
        /// carry into the child.
        /// </summary>
        public static GameState getInstance(GameState parent)
        {
            GameState gs = null;
            if (freeInstances.Count > 0)
            {
                gs = freeInstances[0];
                freeInstances.RemoveAt(0);
            }
            else
            {
                gs = new GameState();
            }

            if (parent != null)
            {
                gs.copy(parent);
            }
            
            return gs;
        }
        
        /// <summary>
        /// Once more than 100 states are pooled, this one is destroyed instead of kept. The
        /// bestChild chain is then released recursively and unlinked.
        /// </summary>
        public void release()
        {
		    if (freeInstances.Count > 100)
		    {
			    this.destroy();
		    }
		    else
		    {
			    freeInstances.Add(this);
		    }
		
		    if (bestChild != null)
		    {
			    bestChild.release();
                bestChild = null;
		    }
	    }

        public void init()
        {
            player.init();
            buildingBoard.init();
            gameRound = 0;
            cardRound = 0;
            consequtiveBuildingAbilities = 0;
            bestChild = null;
        }

        /// <summary>
        /// g must be non-null despite the default. The player and board are copied through their
        /// copy methods and the action list is new. The round counters are carried over, while the
        /// ability chain, bestChild and cached score are reset.
        /// </summary>
        public void copy(GameState g = null)
        {
            player.copy(g.player);
            buildingBoard.copy(g.buildingBoard);
            performedActions = new List<string>(g.performedActions);
		    gameRound = g.gameRound;
		    cardRound = g.cardRound;
		    consequtiveBuildingAbilities = 0;
		    bestChild = null;
            _value = -1f;
        }

        public void destroy()
        {
            if (buildingBoard != null)
            {
                buildingBoard.destroy();
                buildingBoard = null;
            }
            if (player != null)
            {
                player.destroy();
                player = null;
            }
            performedActions = null;
        }
        
        /// <summary>
        /// Appends children and returns false only when the game is over. When the hand is empty or
        /// the card rounds are used up, the children come from refreshHand and each moves to the
        /// next game round; otherwise the player's next specialist choice is expanded. Example:
        /// with gameRound equal to Settings.gameRounds, gameRound + 1 exceeds it and false is
        /// returned.
        /// </summary>
        public bool startNextRound(List<GameState> children)
        {
            // Player played all specialists, start next card round
            if ((player.specialistsInHand.Count <= 0) ||
                (cardRound >= Settings.cardRounds))
            {
                // If there are no more cards to play, game has ended
                if (gameRound + 1 > Settings.gameRounds)
                {
                    return false;
                }

                List<GameState> specialistChoiceChildren = new List<GameState>();
                player.refreshHand(specialistChoiceChildren);
                foreach (GameState child in specialistChoiceChildren)
                {
                    // Each child owns a copied board, so refreshing it leaves this state and its
                    // siblings unchanged.
                    child.buildingBoard.refreshBoard();
                    child.cardRound = 0;
                    child.gameRound++;
                }
                children.AddRange(specialistChoiceChildren);

                return true;
            }

            // Player has cards left - play again
            player.performSpecialistChoice(this, children);
            return true;
        }
        
        /// <summary>
        /// True only when no specialist is active, the last game round has been reached and the
        /// hand is empty.
        /// </summary>
        public bool noMoreCards()
        {
		    return (this.player.currentSpecialist == null && this.gameRound >= Settings.gameRounds && !(this.player.specialistsInHand.Count > 0));
	    }
        
        public void print()
        {
            Console.WriteLine("------------------------------------------------------------");
            buildingBoard.print();
            player.print();
            printPerformedActions();
            Console.WriteLine("VALUE: " + value + " POINTS: " + player.calcPoints());
            Console.WriteLine();
        }

        public void printPerformedActions(int startIx = 0)
        {
            Console.Write("Performed actions: ");
            for (int ix = startIx; ix < performedActions.Count; ix++)
            {
                Console.Write(performedActions[ix] + " ");
            }
            Console.WriteLine();
        }

        /// <summary>
        /// Example: 10 points, 6 buildings and 25 goods give 10 + 0.3 + 0.5 = 10.8. With gameRound
        /// 1 and cardRound 2, phase is 3, so value is 3.6. Later rounds divide by a larger phase.
        /// </summary>
        public float value
        {
            get
            {
                if (_value < 0f)
                {
                    float points = player.calcPoints();
                    // Landscape tiles are not counted as buildings here.
                    float numBuildings = (float)player.landscape.count();
                    float numGoods = (float)player.wheels.count();
                    float phase = (float)(1 + cardRound + ((gameRound - 1) * Settings.cardRounds));

                    _value = (points + numBuildings / 20f + numGoods / 50f) / phase;
                }
                return _value;
            }
        }
    }
}
