/*
 * Base class for specialist cards, each with a payment cost and two abilities that by default gain
 * ability0Gain or ability1Gain. performActions turns the player's current specialist and its usage
 * state into successor game states. It charges the cost once via needToPay, offers each allowed
 * ability and can add a discard option. Subclasses override performAbility and may call
 * buildBuilding. instantiate keeps one shared instance per class name, created through reflection.
 */
using System.Collections.Generic;
using System;

namespace GlassRoadAI
{
    public class Specialist
    {
        public Goods cost = new Goods();
        /// <summary>
        /// When true both abilities give the same result, so only ability 0 is offered before
        /// either has been used.
        /// </summary>
        public bool equivalentAbilities = true;
        public Goods ability0Gain = new Goods();
        public Goods ability1Gain = new Goods();

        /// <summary>
        /// Cache of one instance per name, filled by instantiate and shared by every hand holding
        /// that specialist.
        /// </summary>
        public static IDictionary<string, Specialist> instances = new Dictionary<string, Specialist>();

        public static string[] specialistNames = {
            "ClayWorker",
            "CharcoalBurner",
            "WaterCarrier",
            "FishFarmer",
            "FuelCollector",
            "Woodcutter",
            "SlashAndBurnFarmer",
            "Carpenter",
            "Builder",
            "ForestManager",
            "Supplier",
            "PitWorker",
            "FeudalLord",
            "Cultivator",
            "PondBuilder"
    };
        /// <summary>
        /// Adds a "pas" action and charges cost to gs's player; callers pass the new state while
        /// checking needToPay on the old one.
        /// </summary>
        public void pay(GameState gs)
        {
            gs.performedActions.Add("pas");
            gs.player.payCost(cost);
        }

        /// <summary>
        /// Pays on the new state only when needToPay(gs) holds, then records "spa:1" or "spa:2" and
        /// adds the gain; exactly one state goes to dest.
        /// </summary>
        public virtual void performAbility(GameState gs, int ability, List<GameState> dest)
        {
            GameState newGS = GameState.getInstance(gs);
            if (needToPay(gs))
                pay(newGS);

            newGS.performedActions.Add("spa:" + (1 + ability));
            if (ability == 0)
                newGS.player.gain(ability0Gain);
            else
                newGS.player.gain(ability1Gain);
            dest.Add(newGS);
        }

        /// <summary>
        /// Resolves the name inside this namespace first, then as given; an unknown name leaves
        /// type null and Activator.CreateInstance throws.
        /// </summary>
        public static Specialist instantiate(String specialistName)
        {
            Specialist instance;
            instance = instances.ContainsKey(specialistName) ? instances[specialistName] : null;
            if (instance == null)
            {
                Type type = Type.GetType(typeof(Specialist).Namespace + "." + specialistName);
                if (type == null)
                    type = Type.GetType(specialistName);
                instance = (Specialist)Activator.CreateInstance(type);
                instances[specialistName] = instance;
            }
            return instance;
        }

        /// <summary>
        /// Payment is due only for a non-empty cost and only in the INITIAL or USED_OTHER_ABILITY
        /// state, so using the second ability after the first does not charge again.
        /// </summary>
        public bool needToPay(GameState gs)
        {
            return !cost.isEmpty() && (gs.player.currentSpecialistState == GameState.SPECIALIST_STATE_INITIAL || gs.player.currentSpecialistState == GameState.SPECIALIST_STATE_USED_OTHER_ABILITY);
        }

        public bool canPerform(GameState gs)
        {
            return !needToPay(gs) || gs.player.checkCost(cost);
        }

        public List<GameState> performActions(GameState gs)
        {
            List<GameState> result = new List<GameState>();

            if (canPerform(gs))
            {
                // Ability 0 is offered unless it was already used. Afterwards the specialist is
                // cleared if ability 2 or another ability was used; otherwise it is marked
                // USED_ABILITY1.
                if (gs.player.currentSpecialistState != GameState.SPECIALIST_STATE_USED_ABILITY1)
                {
                    performAbility(gs, 0, result);
                    foreach (GameState newState in result)
                    {
                        if (gs.player.currentSpecialistState == GameState.SPECIALIST_STATE_USED_ABILITY2 || gs.player.currentSpecialistState == GameState.SPECIALIST_STATE_USED_OTHER_ABILITY)
                            newState.player.currentSpecialist = null;
                        else
                            newState.player.currentSpecialistState = GameState.SPECIALIST_STATE_USED_ABILITY1;
                    }
                }
                if (gs.player.currentSpecialistState != GameState.SPECIALIST_STATE_USED_ABILITY2)
                {
                    // Ability 1 is always offered for non-equivalent specialists; for equivalent
                    // ones it comes only after ability 0 has been used, avoiding a duplicate
                    // branch.
                    if (equivalentAbilities == false || (gs.player.currentSpecialistState != GameState.SPECIALIST_STATE_INITIAL && gs.player.currentSpecialistState != GameState.SPECIALIST_STATE_USED_OTHER_ABILITY))
                    {
                        List<GameState> states = new List<GameState>();
                        performAbility(gs, 1, states);
                        foreach (GameState newState in states)
                        {
                            if (gs.player.currentSpecialistState == GameState.SPECIALIST_STATE_USED_ABILITY1 || gs.player.currentSpecialistState == GameState.SPECIALIST_STATE_USED_OTHER_ABILITY)
                                newState.player.currentSpecialist = null;
                            else
                                newState.player.currentSpecialistState = GameState.SPECIALIST_STATE_USED_ABILITY2;
                        }
                        result.AddRange(states);
                    }
                }
            }
            // A discard ("dis") option is added when nothing else was produced, when a single
            // option remains with an empty hand, or in the USED_OTHER_ABILITY state.
            if (result.Count <= 0 || (result.Count <= 1 && gs.player.specialistsInHand.Count <= 0) || gs.player.currentSpecialistState == GameState.SPECIALIST_STATE_USED_OTHER_ABILITY)
            {
                GameState newState = GameState.getInstance(gs);
                newState.performedActions.Add("dis");
                newState.player.currentSpecialist = null;
                result.Add(newState);
            }

            return result;
        }

        /// <summary>
        /// Adds one successor per building on the board that the player can afford after paying
        /// this specialist and can place in the landscape; ability only sets the action label.
        /// </summary>
        public void buildBuilding(GameState gs, int ability, List<GameState> dest)
        {
            for (int row = 0; row < gs.buildingBoard.height; row++)
            {
                for (int column = 0; column < gs.buildingBoard.width; column++)
                {
                    Building building = gs.buildingBoard.buildings[row, column];
                    if (building == null)
                        continue;
                    GameState newState = GameState.getInstance(gs);
                    if (needToPay(gs) == true)
                        pay(newState);
                    // Checked after the specialist's own payment, so both costs must be covered
                    // together.
                    if (!newState.player.checkCost(building.cost))
                        continue;

                    newState.performedActions.Add("spa:" + (ability + 1));

                    int[] landmarkCorner = newState.player.landscape.placeBuilding(building);
                    if (landmarkCorner == null)
                        continue;
                    // Appends ":bub:<class>:<corner0>:<corner1>"; Split('.')[1] turns
                    // "GlassRoadAI.Inn" into "Inn".
                    newState.performedActions[newState.performedActions.Count - 1] = newState.performedActions[newState.performedActions.Count - 1] + ":bub:" + building.GetType().ToString().Split('.')[1] + ":" + landmarkCorner[0] + ":" + landmarkCorner[1];
                    newState.player.payCost(building.cost);
                    newState.buildingBoard.buildings[row, column] = null;
                    // An immediate building also runs its ability into dest, so dest receives
                    // those states as well as newState.
                    if (building.type == Building.BuildingType.IMMEDIATE)
                        building.performAbility(newState, dest);
                    dest.Add(newState);
                }
            }
        }
    }
}
