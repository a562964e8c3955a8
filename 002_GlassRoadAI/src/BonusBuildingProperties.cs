using UnityEngine;

/// <summary>
/// A bonus building in its owner's bonus list. It scores only at the end of the game, by the
/// building's own rule in GlassRoadAI, applied to the owner's goods and landscape.
/// </summary>
public class BonusBuildingProperties : MonoBehaviour
{
	public LandScapeCard LSC;
	// The owner. LandScapeManager sets it on the cards it adds; the start cards have it from the scene.
	public int ID;

	public void GetPoint()
	{
		PlayerRawMaterials PRM = GameObject.Find("PlayerRawMaterialManager").GetComponent<PlayerRawMaterials>();
		PlayerUpdate PU = GameObject.Find("DataBase").GetComponent<PlayerUpdate>();
		// The owner is built as PlayerUpdate.refAI hands a player to the AI.
		GlassRoadAI.GameState gs = new GlassRoadAI.GameState();
		gs.init();
		GlassRoadAI.Player owner = gs.player;
		owner.wheels.brickWheel.goods[GlassRoadAI.BrickWheel.BRICK] = PRM.BrickValue[ID];
		owner.wheels.brickWheel.goods[GlassRoadAI.BrickWheel.CLAY] = PRM.ClayValue[ID];
		owner.wheels.brickWheel.goods[GlassRoadAI.BrickWheel.COAL] = PRM.BCoalValue[ID];
		owner.wheels.brickWheel.goods[GlassRoadAI.BrickWheel.FOOD] = PRM.BMushValue[ID];
		owner.wheels.glassWheel.goods[GlassRoadAI.GlassWheel.GLASS] = PRM.GlassValue[ID];
		owner.wheels.glassWheel.goods[GlassRoadAI.GlassWheel.SAND] = PRM.SandValue[ID];
		owner.wheels.glassWheel.goods[GlassRoadAI.GlassWheel.FOOD] = PRM.GMushValue[ID];
		owner.wheels.glassWheel.goods[GlassRoadAI.GlassWheel.COAL] = PRM.GCoalValue[ID];
		owner.wheels.glassWheel.goods[GlassRoadAI.GlassWheel.WATER] = PRM.WaterValue[ID];
		owner.wheels.glassWheel.goods[GlassRoadAI.GlassWheel.WOOD] = PRM.TreeValue[ID];
		for (int i = 0; i < GlassRoadAI.Settings.lsHeight; i++)
		{
			for (int j = 0; j < GlassRoadAI.Settings.lsWidth; j++)
			{
				owner.landscape.buildings[i, j] = PU.Landscape[ID, i, j] == "Place" ? null : GlassRoadAI.Building.instantiate(PU.Landscape[ID, i, j]);
			}
		}
		for (int i = 0; i < GlassRoadAI.Settings.lsStartBuildingNum; i++)
		{
			owner.landscape.startBuildings[i] = GlassRoadAI.Building.instantiate(PU.StartBuildings[ID, i]);
		}
		PRM.BuildingScore[ID] += GlassRoadAI.Building.instantiate(name).calcPoints(owner);
		gs.release();
	}
}
