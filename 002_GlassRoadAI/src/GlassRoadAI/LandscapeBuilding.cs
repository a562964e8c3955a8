/*
 * Tile classes for the landscape grid. Each is tagged LANDSCAPE, which excludes it from building
 * counts, and Landscape tells them apart only by class.
 */
namespace GlassRoadAI
{
    public class LandscapeBuilding : Building
    {
        public LandscapeBuilding() : base()
        {
            type = BuildingType.LANDSCAPE;
        }
    }

    public class Pond : LandscapeBuilding
    {
        public Pond() : base()
        {
        }
    }

    public class Forest : LandscapeBuilding
    {
        public Forest() : base()
        {
        }
    }

    public class Pit : LandscapeBuilding
    {
        public Pit() : base()
        {
        }
    }

    public class Grove : LandscapeBuilding
    {
        public Grove() : base()
        {
        }
    }
}
