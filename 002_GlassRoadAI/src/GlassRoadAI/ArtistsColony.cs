/*
 * Defines the base for buildings whose ability runs at once, tagged IMMEDIATE and logged under one
 * shared tag, and one such building that costs 1 food, scores 1 point and gains 1 glass through
 * the inherited ability flow.
 */
namespace GlassRoadAI
{
    public class ImmediateBuilding : Building
    {
        public ImmediateBuilding() : base()
        {
            type = BuildingType.IMMEDIATE;
        }

        public override string abilityAbbr
        {
            get
            {
                return "iba";
            }
        }
    }

    public class ArtistsColony : ImmediateBuilding
    {
        public ArtistsColony() : base()
        {
            cost.goods[Goods.FOOD] = 1;
            fixedPoint = 1;
            abilityGain.goods[Goods.GLASS] = 1;
        }
    }
}
