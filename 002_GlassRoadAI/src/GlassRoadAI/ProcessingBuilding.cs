/*
 * Base for processing buildings: sets the building type to PROCESSING and tags their ability
 * actions with "pba".
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class ProcessingBuilding : Building
    {
        public ProcessingBuilding()
            : base()
        {
            type = BuildingType.PROCESSING;
        }

        public override string abilityAbbr
        {
            get { return "pba"; }
        }
    }
}
