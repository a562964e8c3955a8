/*
 * Keeps each player's raw-material counts for two production chains in parallel arrays indexed by
 * player number, and turns a dial object for each material with iTween so the board matches the
 * counts. The brick chain uses BMush, BCoal and Clay; the glass chain uses GMush, GCoal, Tree,
 * Sand and Water. The Add and Remove methods clamp the count, turn the matching puck 30 degrees
 * per unit, and call CF.Check when CF.Active is set. While canRotate is true, Update produces one
 * item per frame for GM.CurrentPlayer, locally or through the prc_multi RPC, until no recipe can
 * be paid for.
 */
using System.Collections;
using UnityEngine;
public class PlayerRawMaterials : MonoBehaviour {

	/// <summary>
	/// Label arrays for each material and the score, indexed like the value arrays below.
	/// </summary>
	public UILabel[] GlassLabel;
	public UILabel[] SandLabel;
	public UILabel[] GMushLabel;
	public UILabel[] GCoalLabel;
	public UILabel[] WaterLabel;
	public UILabel[] TreeLabel;

	public UILabel[] BrickLabel;
	public UILabel[] ClayLabel;
	public UILabel[] BMushLabel;
	public UILabel[] BCoalLabel;

	public UILabel[] ScoreLabel;

	/// <summary>
	/// Count arrays indexed by player number; ScoreSum reads slots 1 to 4, so each score array
	/// needs at least five entries.
	/// </summary>
	public int[] BMushValue;
		public int[] BCoalValue;

	public int[] BrickValue;

	public int[] BrickOldValue;
	public int[] ClayValue;
	public float[] ScoreValue;
	public float[] BuildingScore;
	public float[] StartBuildingScore;


		public int[] GlassworksScore;
		public float[] GlassmakersScore;
		public int[] BrotherhoodScore;

	public string[] Glassworks;
	public string[] Glassmakers;
	public string[] Brotherhood;

	/// <summary>
	/// B counts bricks produced per player and sets the angle of BPointer, at -30 degrees per
	/// brick.
	/// </summary>
	public GameObject[] BPointer;
	public int[] B;

	public GameObject[] BrickPuck;
	public GameObject[] BMushPuck;
	public GameObject[] BCoalPuck;
	public GameObject[] ClayPuck;

	public int[] GlassValue;
	public int[] SandValue;
	public int[] GMushValue;
	public int[] GCoalValue;
	public int[] WaterValue;
	public int[] TreeValue;

	/// <summary>
	/// G counts glass produced per player and sets the angle of GPointer, at -30 degrees per glass.
	/// </summary>
	public GameObject[] GPointer;
	public int[] G;

	public GameObject[] GlassPuck;
	public GameObject[] GMushPuck;
	public GameObject[] GCoalPuck;
	public GameObject[] WaterPuck;
	public GameObject[] TreePuck;
	public GameObject[] SandPuck;

	public UITextList textListSmall;
	public UITextListLarge textListLarge;
	private int ID;
	private string color;

	public CheckFinancial CF;
	CommandProcessing CP;

	/// <summary>
	/// While true, Update keeps producing every frame; it clears itself once neither recipe can be
	/// afforded.
	/// </summary>
	public bool canRotate = false;

	PhotonView PV;

    public GameMotor GM;

    void Start(){
		PV = gameObject.GetComponent<PhotonView> ();
		CP = GameObject.Find("CommandProcessing").GetComponent<CommandProcessing>();
		// Needs BrickOldValue to hold at least two entries, or this throws.
		BrickOldValue [1] = 0;
	}

	/// <summary>
	/// Runs at most one production per frame, and brick always comes before glass. Example: with
	/// BrickValue 2 and one each of BMush, BCoal and Clay, this frame makes a brick (BrickValue 3).
	/// From the next frame the brick cap of 3 blocks that branch, so glass is tried instead.
	/// </summary>
	void Update () {
		if (canRotate) {
            Debug.Log("canRotate");
			bool action = false;
			ID = GM.CurrentPlayer;
				
			// An ID outside 1 to 4 leaves color as it was.
			switch (ID) {
			case 1:
				color = "[4E78AD]";
				break;
			case 2:
				color = "[759A47]";
				break;
			case 3:
				color = "[705D9A]"; 
				break;
			case 4:
				color = "[DC6B57]"; 
				break;
			}
			// The brick branch needs fewer than 3 bricks and at least one of each brick input; the
			// `> 0` tests mean the same as `>= 1` for ints.
			if (BrickValue [ID] < 3 && BMushValue [ID] > 0 && BCoalValue [ID] > 0 && ClayValue [ID] > 0) {
					// PlayerPrefs "Multiplayer" picks the path: 0 runs production here only; any
					// other value sends prc_multi to all clients through PhotonView.
					if(PlayerPrefs.GetInt ("Multiplayer") == 0){
						prc_function (ID, "brick");	
					}else{
					PV.RPC ("prc_multi", PhotonTargets.All,ID, "brick");
					}
				action = true;
				CF.Check ();
				} else if (GlassValue [ID] < 3 && GMushValue [ID] >= 1 && GCoalValue [ID] >= 1 && TreeValue [ID] >= 1 
					&& SandValue [ID] >= 1 && WaterValue [ID] >= 1) {
					if(PlayerPrefs.GetInt ("Multiplayer") == 0){
					prc_function (ID, "glass");
					}else{
						PV.RPC ("prc_multi", PhotonTargets.All,ID, "glass");
					}
				action = true;
				CF.Check ();
				}

				// Stops the production loop when this frame could make nothing.
				if (!action) {
					canRotate = false;
				}
			}
		}

		/// <summary>
		/// Overwrites ScoreValue for players 1 to 4 with BuildingScore, so anything else added to
		/// ScoreValue is lost.
		/// </summary>
		public void ScoreSum(){
			for (var i = 1; i < 5; i++) {
				ScoreValue [i] = BuildingScore [i];
			}
		}

		/// <summary>
		/// Adds to BuildingScore only; ScoreValue is unchanged until ScoreSum runs.
		/// </summary>
		public void AddScore(int i,int value){
			BuildingScore [i] += value;
		}


		/// <summary>
		/// Raw inputs cap at 7. Example: a count of 4 with value 5 cuts value to 3, so the count
		/// becomes 7 and the puck turns -90 degrees over 1.5 s. At 7 nothing changes, but CF.Check
		/// still runs.
		/// </summary>
		public void AddBMush(int i,int value){
			print (i);
			print (PlayerPrefs.GetInt("CurrentPlayer"));
				if (BMushValue [i] < 7) {
					if (BMushValue [i] + value > 7) {
						value = 7 - BMushValue [i];
					}

					BMushValue [i]+=value;
					// Adding turns the puck clockwise by a relative amount, 30 degrees and 0.5 s
					// per unit added.
					float degrees = -30f * value;
					iTween.RotateAdd (BMushPuck [i], new Vector3 (0f, 0f, degrees), 0.5f*value);
				}
				if (CF.Active) {
					CF.Check ();
					Debug.Log ("CF CHECK");
				}
			}

			/// <summary>
			/// Removal is all or nothing: a count of 2 with value 3 stays 2 and the puck does not
			/// move. Removal turns back by +30 degrees per unit, to an absolute angle taken from
			/// the puck's current z.
			/// </summary>
			public void RemoveBMush(int i,int value){
				if(BMushValue[i] - value >= 0){
				BMushValue [i]-=value;
			float degrees = BMushPuck [i].transform.eulerAngles.z + 30 * value;
				iTween.RotateTo (BMushPuck [i], new Vector3 (0f, 0f, degrees), 0.5f * value);
				}
			if (CF.Active) {
				CF.Check ();
				Debug.Log ("CF CHECK");
			}
			}


			/// <summary>
			/// Same clamp to 7 and turning as AddBMush, applied to BCoal.
			/// </summary>
			public void AddBCoal(int i,int value){
				if (BCoalValue [i] < 7) {
					if (BCoalValue [i] + value > 7) {
						value = 7 - BCoalValue [i];
					}

					BCoalValue [i]+=value;
					float degrees = -30f * value;
					iTween.RotateAdd (BCoalPuck [i], new Vector3 (0f, 0f, degrees), 0.5f*value);
				}
				if (CF.Active) {
					CF.Check ();
					Debug.Log ("CF CHECK");
				}
			}

			public void RemoveBCoal(int i,int value){
				if(BCoalValue[i] - value >= 0){
					BCoalValue [i]-=value;
					float degrees = BCoalPuck [i].transform.eulerAngles.z + 30 * value;
					iTween.RotateTo (BCoalPuck [i], new Vector3 (0f, 0f, degrees), 0.5f * value);
				}
				if (CF.Active) {
					CF.Check ();
					Debug.Log ("CF CHECK");
				}
			}

			/// <summary>
			/// Same clamp to 7 and turning as AddBMush, applied to Clay.
			/// </summary>
			public void AddClay(int i,int value){
				if (ClayValue [i] < 7) {
					if (ClayValue [i] + value > 7) {
						value = 7 - ClayValue [i];
					}

					ClayValue [i]+=value;
					float degrees = -30 * value;
					iTween.RotateAdd (ClayPuck [i], new Vector3 (0f, 0f, degrees), 0.5f*value);
				}
				if (CF.Active) {
					CF.Check ();
					Debug.Log ("CF CHECK");
				}
			}

			public void RemoveClay(int i,int value){
				if(ClayValue[i] - value >= 0){

					ClayValue [i] -=value;
					float degrees = ClayPuck [i].transform.eulerAngles.z + 30 * value;
					iTween.RotateTo (ClayPuck [i], new Vector3 (0f, 0f, degrees), 0.5f * value);
				}
				if (CF.Active) {
					CF.Check ();
					Debug.Log ("CF CHECK");
				}
			}

			/// <summary>
			/// Bricks cap at 3 and turn their puck in the positive direction, the opposite of raw
			/// inputs. The PlayerPrefs brick counter rises by one per call that adds anything,
			/// whatever the value.
			/// </summary>
			public void AddBrick(int i,int value){
				if (BrickValue [i] < 3) {
					if (BrickValue [i] + value > 3) {
						value = 3 - BrickValue [i];
					}

					BrickValue [i] += value;
					float degrees = BrickPuck [i].transform.eulerAngles.z + 30 * value;
					iTween.RotateTo (BrickPuck [i], new Vector3 (0f, 0f, degrees), 0.5f*value);
					PlayerPrefs.SetInt ("Player" + i + "Brick", PlayerPrefs.GetInt ("Player" + i + "Brick") + 1);
				}
				if (CF.Active) {
					CF.Check ();
					Debug.Log ("CF CHECK");
				}
			}

			/// <summary>
			/// Turns the brick puck back in the negative direction; like the other removals, it
			/// does nothing if the count would drop below zero.
			/// </summary>
			public void RemoveBrick(int i,int value){
				if(BrickValue[i] - value >= 0){
				BrickValue [i] -= value;
				float degrees = BrickPuck [i].transform.eulerAngles.z - 30 * value;
				iTween.RotateTo (BrickPuck [i], new Vector3 (0f, 0f, degrees), 0.5f * value);
				}
				if (CF.Active) {
					CF.Check ();
					Debug.Log ("CF CHECK");
				}
			}


				/// <summary>
				/// Same clamp to 7 and turning as AddBMush, applied to Sand.
				/// </summary>
				public void AddSand(int i,int value){
					if (SandValue [i] < 7) {
						if (SandValue [i] + value > 7) {
							value = 7 - SandValue [i];
						}

						SandValue [i] += value;
						float degrees = -30 * value;
						iTween.RotateAdd (SandPuck [i], new Vector3 (0f, 0f, degrees), 0.5f*value);
					}
					if (CF.Active) {
						CF.Check ();
						Debug.Log ("CF CHECK");
					}
				}

			public void RemoveSand(int i,int value){
				if(SandValue[i] - value >= 0){
					SandValue [i]-=value;
					float degrees = SandPuck [i].transform.eulerAngles.z + 30 * value;
					iTween.RotateTo (SandPuck [i], new Vector3 (0f, 0f, degrees), 0.5f * value);
				}
				if (CF.Active) {
					CF.Check ();
					Debug.Log ("CF CHECK");
				}
			}

			/// <summary>
			/// Same clamp to 7 and turning as AddBMush, applied to GMush.
			/// </summary>
			public void AddGMush(int i,int value){
				if (GMushValue [i] < 7) {
					if (GMushValue [i] + value > 7) {
						value = 7 - GMushValue [i];
					}

					GMushValue [i] += value;
					float degrees = -30 * value;
					iTween.RotateAdd (GMushPuck [i], new Vector3 (0f, 0f, degrees), 0.5f*value);
				}
				if (CF.Active) {
					CF.Check ();
					Debug.Log ("CF CHECK");
				}
			}


			public void RemoveGMush(int i,int value){
				if(GMushValue[i] - value >= 0){

				GMushValue [i]-=value;
				float degrees = GMushPuck [i].transform.eulerAngles.z + 30 * value;
				iTween.RotateTo (GMushPuck [i], new Vector3 (0f, 0f, degrees), 0.5f * value);
				}
				if (CF.Active) {
					CF.Check ();
					Debug.Log ("CF CHECK");
				}
			}

			/// <summary>
			/// Same clamp to 7 and turning as AddBMush, applied to GCoal.
			/// </summary>
			public void AddGCoal(int i,int value){
				if (GCoalValue [i] < 7) {
					if (GCoalValue [i] + value > 7) {
						value = 7 - GCoalValue [i];
					}

					GCoalValue [i] += value;
					float degrees = -30 * value;
					iTween.RotateAdd (GCoalPuck [i], new Vector3 (0f, 0f, degrees), 0.5f*value);
				}
				if (CF.Active) {
					CF.Check ();
					Debug.Log ("CF CHECK");
				}
			}

			public void RemoveGCoal(int i,int value){
				if(GCoalValue[i] - value >= 0){
				GCoalValue [i]-=value;
				float degrees = GCoalPuck [i].transform.eulerAngles.z + 30 * value;
				iTween.RotateTo (GCoalPuck [i], new Vector3 (0f, 0f, degrees), 0.5f * value);
				}
				if (CF.Active) {
					CF.Check ();
					Debug.Log ("CF CHECK");
				}
			}

			/// <summary>
			/// Same clamp to 7 and turning as AddBMush, applied to Water.
			/// </summary>
			public void AddWater(int i,int value){
				if (WaterValue [i] < 7) {
					if (WaterValue [i] + value > 7) {
						value = 7 - WaterValue [i];
					}

					WaterValue [i] += value;
					float degrees = -30 * value;
					iTween.RotateAdd (WaterPuck [i], new Vector3 (0f, 0f, degrees), 0.5f*value);
				}
				if (CF.Active) {
					CF.Check ();
					Debug.Log ("CF CHECK");
				}
			}

			public void RemoveWater(int i,int value){
				if(WaterValue[i] - value >= 0){
				WaterValue [i]-=value;
				float degrees = WaterPuck [i].transform.eulerAngles.z + 30 * value;
				iTween.RotateTo (WaterPuck [i], new Vector3 (0f, 0f, degrees), 0.5f * value);
				}
				if (CF.Active) {
					CF.Check ();
					Debug.Log ("CF CHECK");
				}
			}

			/// <summary>
			/// Same clamp to 7 and turning as AddBMush, applied to Tree.
			/// </summary>
			public void AddTree(int i,int value){
				if (TreeValue [i] < 7) {
					if (TreeValue [i] + value > 7) {
						value = 7 - TreeValue [i];
					}

					TreeValue [i] += value;
					float degrees = -30 * value;
					iTween.RotateAdd (TreePuck [i], new Vector3 (0f, 0f, degrees), 0.5f*value);
				}
				if (CF.Active) {
					CF.Check ();
					Debug.Log ("CF CHECK");
				}
			}

			public void RemoveTree(int i,int value){
				if(TreeValue[i] - value >= 0){
				TreeValue [i]-=value;
				float degrees = TreePuck [i].transform.eulerAngles.z + 30 * value;
				iTween.RotateTo (TreePuck [i], new Vector3 (0f, 0f, degrees), 0.5f * value);
				}
				if (CF.Active) {
					CF.Check ();
					Debug.Log ("CF CHECK");
				}
			}

			/// <summary>
			/// Glass caps at 3 like bricks and also bumps a per-player PlayerPrefs counter by one
			/// per call that adds.
			/// </summary>
			public void AddGlass(int i,int value){
				if (GlassValue [i] < 3) {
					if (GlassValue [i] + value > 3) {
						value = 3 - GlassValue [i];
					}

					GlassValue [i] += value;
					float degrees = GlassPuck [i].transform.eulerAngles.z + 30 * value;
					iTween.RotateTo (GlassPuck [i], new Vector3 (0f, 0f, degrees), 0.5f*value);
					PlayerPrefs.SetInt ("Player" + i + "Glass", PlayerPrefs.GetInt ("Player" + i + "Glass") + 1);
				}
				if (CF.Active) {
					CF.Check ();
					Debug.Log ("CF CHECK");
				}
			}


			public void RemoveGlass(int i,int value){
				if(GlassValue[i] - value >= 0){
					GlassValue [i]-=value;
					float degrees = GlassPuck [i].transform.eulerAngles.z - 30 * value;
					iTween.RotateTo (GlassPuck [i], new Vector3 (0f, 0f, degrees), 0.5f*value);
				}
				if (CF.Active) {
					CF.Check ();
					Debug.Log ("CF CHECK");
				}
			}

		/// <summary>
		/// Has no bounds checks of its own, so it depends on the tests in Update; called with too
		/// few inputs, the counts go negative. It changes the counts directly and does not turn the
		/// material pucks; only the two pointer dials move.
		/// </summary>
		private void prc_function(int PlayerID, string material)
		{
            Debug.Log("PRC");
            PlayAudio.PlaySound("produced");

            int i = PlayerID;
            // Sets color so the log line starts with this player's NGUI colour tag; the `[-]`
            // after the name ends that colour.
            playerNameColor(PlayerID);
            if (material == "brick")
            {
                BrickValue[i] = BrickValue[i] + 1;
                BMushValue[i] = BMushValue[i] - 1;
                BCoalValue[i] = BCoalValue[i] - 1;
                ClayValue[i] = ClayValue[i] - 1;
                B[i] = B[i] + 1;
                textListSmall.Add(color + PlayerPrefs.GetString("Player" + i + "Name") + "[-] " + Localization.Get("producedBrick"));
                textListLarge.Add(color + PlayerPrefs.GetString("Player" + i + "Name") + "[-] " + Localization.Get("producedBrick"));
                // The same PlayerPrefs counter is also bumped by AddBrick, so both paths feed one
                // per-player total.
                PlayerPrefs.SetInt("Player" + i + "Brick", PlayerPrefs.GetInt("Player" + i + "Brick") + 1);
            }
            else if (material == "glass")
            {
                GlassValue[i] = GlassValue[i] + 1;
                GMushValue[i] = GMushValue[i] - 1;
                GCoalValue[i] = GCoalValue[i] - 1;
                TreeValue[i] = TreeValue[i] - 1;
                SandValue[i] = SandValue[i] - 1;
                WaterValue[i] = WaterValue[i] - 1;
                G[i] = G[i] + 1;
                textListSmall.Add(color + PlayerPrefs.GetString("Player" + i + "Name") + "[-] " + Localization.Get("producedGlass"));
                textListLarge.Add(color + PlayerPrefs.GetString("Player" + i + "Name") + "[-] " + Localization.Get("producedGlass"));
                PlayerPrefs.SetInt("Player" + i + "Glass", PlayerPrefs.GetInt("Player" + i + "Glass") + 1);
            }

            // Both pointers are set to absolute angles from the produced counts. Example: B[i] = 3
            // gives -90 degrees. Both are reset on every production, even the one whose count did
            // not change.
            iTween.RotateTo(BPointer[i], new Vector3(0f, 0f, B[i] * -30f), 0.5f);
            iTween.RotateTo(GPointer[i], new Vector3(0f, 0f, G[i] * -30f), 0.5f);
        }

		/// <summary>
		/// Marked as an RPC so PhotonView can call it by name on every client; each client then
		/// runs the same production on its own arrays.
		/// </summary>
		[PunRPC]
		public void prc_multi(int PlayerID, string material){
		    

        prc_function(PlayerID,material);
        }

		/// <summary>
		/// Maps player IDs 1 to 4 to NGUI colour tags; any other ID leaves color as it was.
		/// </summary>
		private void playerNameColor(int id) {

				switch (id) {
				case 1:
					color = "[4E78AD]";
					break;
				case 2:
					color = "[759A47]";
					break;
				case 3:
					color = "[705D9A]"; 
					break;
				case 4:
					color = "[DC6B57]"; 
					break;
				}
			}

		/// <summary>
		/// Writes and reads nothing, so none of these arrays pass through the Photon stream.
		/// </summary>
		public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
		{
				}
		}
		
