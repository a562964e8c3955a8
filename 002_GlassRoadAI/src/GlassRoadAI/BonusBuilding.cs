/*
 * Base for bonus buildings; it marks each one as BuildingType.BONUS, which Extension counts.
 */
using UnityEngine;

namespace GlassRoadAI {
public class BonusBuilding : Building
{
	public BonusBuilding () {
		this.type = BuildingType.BONUS;
	}
}
}
