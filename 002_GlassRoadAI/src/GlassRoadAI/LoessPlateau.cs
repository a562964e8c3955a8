/*
 * Immediate building with no build cost and a fixedPoint of -1, whose ability clones the state and
 * fills every empty orthogonal neighbour of its own cell with a pit.
 */
using UnityEngine;

namespace GlassRoadAI
{
    public class LoessPlateau: ImmediateBuilding
    {
        public LoessPlateau() : base(){
            fixedPoint = -1;
        }

		/// <summary>
		/// Finds this building on the clone's landscape, so the pits are built on the clone and the
		/// source state stays unchanged. Each side is bounds-checked first: at a corner such as
		/// r=0, c=0 only the cells below and to the right are looked at, so at most two pits
		/// appear. Occupied neighbours are skipped, and the clone is added to dest even when no pit
		/// is built.
		/// </summary>
		public override void performAbility (GameState gs, System.Collections.Generic.List<GameState> dest)
		{
            GameState resultGs = GameState.getInstance(gs);
            resultGs.performedActions.Add(abilityAbbr + ":" + GetType().ToString().Split('.')[1]);
            Landscape l = resultGs.player.landscape;
            int[] pos = findMyselfOnLandscape(l);
            int r = pos[0];
            int c = pos[1];
            if (r>0)
            {
                if (l.buildings[r-1, c] == null)
                {
                    l.buildGoodAtEmpty(Settings.PIT, r - 1, c);
                }
            }
            if (r < l.height-1)
            {
                if (l.buildings[r + 1, c] == null)
                {
                    l.buildGoodAtEmpty(Settings.PIT, r + 1, c);
                }
            }
            if (c>0)
            {
                if (l.buildings[r, c-1] == null)
                {
                    l.buildGoodAtEmpty(Settings.PIT, r, c-1);
                }
            }
            if (c < l.width-1)
            {
                if (l.buildings[r, c+1] == null)
                {
                    l.buildGoodAtEmpty(Settings.PIT, r, c+1);
                }
            }
            dest.Add(resultGs);
		}
    }
}
