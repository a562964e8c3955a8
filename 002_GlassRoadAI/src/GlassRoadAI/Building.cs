/*
 * Base building model used by every card: cost, fixed points, ability cost and gain, and a
 * category tag. performAbility expands a GameState into child states appended to a caller's list,
 * which is how the search branches, and calcPoints scores a building for its owner. Objects come
 * from instantiate, which resolves a class name by reflection and caches one object per name. Many
 * grids and boards therefore hold the same object, so position lookups go by type. The three name
 * arrays list the cards that BuildingBoard deals into its stacks.
 */
using System;
using System.Collections.Generic;

namespace GlassRoadAI
{
    public class Building
    {
        /// <summary>
        /// Category codes stored in type; the market rows, Landscape's ability pass and building
        /// counts filter on them.
        /// </summary>
        public class BuildingType
        {
            public static int UNKNOWN = 0;
            public static int LANDSCAPE = 1;
            public static int PROCESSING = 2;
            public static int IMMEDIATE = 3;
            public static int BONUS = 4;
        }

        /// <summary>
        /// Returned by the default calcPoints; buildings that score by board or wheel contents
        /// override calcPoints instead.
        /// </summary>
        protected float fixedPoint = 0;
        public int type = BuildingType.UNKNOWN;
        public Goods cost = new Goods();
        /// <summary>
        /// Paid and gained only by the default performAbility; subclasses that override it ignore
        /// these two fields.
        /// </summary>
        protected Goods abilityCost = new Goods();
        protected Goods abilityGain = new Goods();

        /// <summary>
        /// Keyed by the exact string passed to instantiate, so a short name and a full type name
        /// produce separate objects of the same class.
        /// </summary>
        public static IDictionary<string, Building> instances = new Dictionary<string, Building>();

        /// <summary>
        /// Each name must match a class in this namespace, since instantiate resolves it by
        /// reflection; BuildingBoard deals these into row 0 of its grid.
        /// </summary>
        public static string[] processingBuildingNames =
        {
            "BoardingHouse",
            "BuildersHut",
            "BuildingFirm",
            "CarvingWorkshop",
            "CharcoalKiln",
            "ClayBasin",
            "ClayPit",
            "ColonizationHouse",
            "Cooperage",
            "DistrictOffices",
            "Farmstead",
            "ForestersHut",
            "HardwareStore",
            "Inn",
            "Joinery",
            "Kiln",
            "Office",
            "PotashManufacturer",
            "ReedHut",
            "RoofingCompany",
            "SandFactory",
            "SandPit",
            "SandProducer",
            "SandScreeningPlant",
            "SandstoneFactory",
            "Sawmill",
            "ShinglesManufacturer",
            "SoupKitchen",
            "Spa",
            "SwampHut",
            "TreeNursery"
        };

        /// <summary>
        /// Dealt into row 1 of the BuildingBoard grid.
        /// </summary>
        public static string[] immediateBuildingNames =
        {
            "ArtistsColony",
            "Boathouse",
            "BuildersDepot",
            "Buttery",
            "CarpentersWorkshop",
            "ClayDepot",
            "ClayLake",
            "CountryHouse",
            "Fischery",
            "ForestHut",
            "FuelDepot",
            "GrainHouse",
            "GroveCourt",
            "HotSprings",
            "HouseOfTheBrotherhood",
            "LandscapingOffice",
            "LoessIsland",
            "LoessPlateau",
            "LogDriver",
            "LumberStorage",
            "SandDeposit",
            "SandIsland",
            "SculptureWorkshop",
            "Shed",
            "Storage",
            "Tavern",
            "WaterTank",
            "WaterTower",
            "Winery",
            "WoodDepot",
            "WoodTrader"
        };

        /// <summary>
        /// Dealt into row 2 of the BuildingBoard grid.
        /// </summary>
        public static string[] bonusBuildingNames =
        {
            "Bathhouse",
            "ClinkerPlant",
            "CoalFacility",
            "CoalStorage",
            "Estate",
            "Extension",
            "Factory",
            "FishYard",
            "Floodgate",
            "FoodLocker",
            "ForestersLodge",
            "ForestersOffice",
            "FriendsOfNatureHouse",
            "GlassmakersVillage",
            "Glassworks",
            "GlaziersWorkshop",
            "HalfTimberedHouse",
            "HuntingLodge",
            "Mansion",
            "MasonsGuild",
            "PlantNursery",
            "PottersParlor",
            "Pottery",
            "SedimentFactory",
            "Slipway",
            "SpringHouse",
            "Storehouse",
            "VillageChurch",
            "Warehouse",
            "WaterMill",
            "WoodcarversHouse"
        };

        public Building()
        {
        }

        public virtual float calcPoints(Player owner)
        {
            return fixedPoint;
        }
        
        /// <summary>
        /// If the parent's player passes checkCost, adds one child with a logged action, the cost
        /// paid, the gain added and the building-ability chain raised by one. Otherwise it adds
        /// nothing, so dest can come back unchanged.
        /// </summary>
        public virtual void performAbility(GameState gs, List<GameState> dest)
        {
            if (gs.player.checkCost(abilityCost))
            {
                GameState child = GameState.getInstance(gs);
                // The entry is the ability tag, a colon and the class name after the namespace
                // dot, so a Fischery gives its tag followed by ':Fischery'.
                child.performedActions.Add(abilityAbbr + ":" + this.GetType().ToString().Split('.')[1]);
                child.player.payCost(abilityCost);
                child.player.gain(abilityGain);
                child.consequtiveBuildingAbilities = 1 + gs.consequtiveBuildingAbilities;
                dest.Add(child);
            }
        }

        /// <summary>
        /// Every caller passing the same name receives the same object, which is created on first
        /// use and then reused.
        /// </summary>
        public static Building instantiate(string buildingName)
        {
            Building b = instances.ContainsKey(buildingName) ? instances[buildingName] : null;

            if (b == null)
            {
                // A short name such as 'Pit' resolves here as 'GlassRoadAI.Pit'. A full name such
                // as typeof(Pit).ToString() fails this lookup and is resolved by the fallback
                // below.
                System.Type t = System.Type.GetType(typeof(Building).Namespace + "." + buildingName);

                if (t == null)
                {
                    t = System.Type.GetType(buildingName);
                }

                // If neither lookup finds the type, t is null and Activator.CreateInstance throws,
                // so every name used must be a class Type.GetType can see.
                b = (Building)System.Activator.CreateInstance(t);
                instances[buildingName] = b;
            }

            return b;
        }

        /// <summary>
        /// This tag prefixes the performed-action entries. Subclasses must override it, or building
        /// the log entry throws.
        /// </summary>
        public virtual string abilityAbbr
        {
            get
            {
                throw new Exception("Building::abilityAbbr");
            }
        }

        /// <summary>
        /// Scans row by row and returns {row, column} of the first cell holding the same class as
        /// this building. Matching by type works because objects are shared per name. Throws when
        /// no cell matches.
        /// </summary>
        public int[] findMyselfOnLandscape(Landscape l)
        {
            for (int r = 0; r < l.height; r++)
            {
                for (int c = 0; c < l.width; c++)
                {
                    if (l.buildings[r, c] != null && l.buildings[r, c].GetType() == this.GetType())
                    {
                        return new int[] { r, c };
                    }
                }
            }
            throw new Exception("Building::findMyselfOnLandscape");
        }

        /// <summary>
        /// Returns the up, down, left and right neighbours in that order, skipping only those off
        /// the grid, so an edge cell yields three entries and a corner two. Empty cells are
        /// included as null, which Mansion and VillageChurch count on.
        /// </summary>
        public List<Building> getAdjacentBuildings(Landscape l)
        {
            List<Building> buildings = new List<Building>();
            int[] pos = findMyselfOnLandscape(l);
            int myRow = pos[0];
            int myCol = pos[1];
            if (myRow > 0)
            {
                buildings.Add(l.buildings[myRow - 1, myCol]);
            }
            if (myRow < l.height - 1)
            {
                buildings.Add(l.buildings[myRow + 1, myCol]);
            }
            if (myCol > 0)
            {
                buildings.Add(l.buildings[myRow, myCol - 1]);
            }
            if (myCol < l.width - 1)
            {
                buildings.Add(l.buildings[myRow, myCol + 1]);
            }
            return buildings;
        }
    }
}
