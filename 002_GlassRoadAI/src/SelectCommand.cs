/*
 * Turns one AI simulation into a command string for CommandProcessing and starts its Process
 * coroutine. SCommand runs the simulation from the given state and walks the performed actions;
 * the game phase decides which action prefixes end the walk early. If no early return happens, all
 * actions joined by colons are sent. When that string does not start with reh or chs, :dis is
 * appended.
 */
using UnityEngine;

public class SelectCommand : MonoBehaviour {
	public GameMotor
		GM;
	public ViewSelect VS;
	
	private string command;
	private string
		guardCommand;
	public CommandProcessing CP;
	
	private bool firstCommand;
	private bool
		firstGuardCommand;
	private bool
		firstChs;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void SCommand(GlassRoadAI.GameState gs){
		
		GlassRoadAI.Simulation sim = new GlassRoadAI.Simulation ();
		// Each performed action must have at least three characters, or the Substring calls below
		// throw.
		GlassRoadAI.GameState finalGs = sim.simulate (gs, 0);
		
		print (gameObject.name);
		CP.Command = string.Empty;	
		firstCommand = true;
		firstGuardCommand = true;
		firstChs = true;
		GameObject go = GameObject.Find("CardList"+GM.CurrentPlayer+"Grid");
		
		
		print("CL CC:"+go.transform.childCount);
		string history = string.Empty;
		for(int i =0;i<finalGs.performedActions.Count;i++){
			history += "  ||  "+finalGs.performedActions[i];
		}
		print (history);
		guardCommand = string.Empty;
		for(int i =0;i<finalGs.performedActions.Count;i++){
			print("------------------------AI Commands---------------------------------");
			print ("Command:  "+finalGs.performedActions[i]);
			print("--------------------------------------------------------------------");
			// With an empty card list for the current player, only an action starting with reh is
			// sent, alone.
			if(go.transform.childCount==0){
				command = finalGs.performedActions[i].Substring(0,3);
				if(command == "reh"){
					print("Command:  "+finalGs.performedActions[i]);
					CP.Command = finalGs.performedActions[i];
					StartCoroutine(CP.Process());
					return;
				}
			}
			else if(GM.SelectPeriod && GM.SCIH()>0 && !GM.TPlayingPeriod){
				print ("1");
				command = finalGs.performedActions[i].Substring(0,3);
				if(command == "chs"){
					print("Command:  "+finalGs.performedActions[i]);
					CP.Command = finalGs.performedActions[i];
					StartCoroutine(CP.Process());
					return;
				}
			}
			else if(GM.TPlayingPeriod && GM.TwoPlayerMode){
				print ("2");
				command = finalGs.performedActions[i].Substring(0,3);
				// In the play phases, actions are chained with colons until a reh or chs action
				// appears; then :dis is appended and the chain is sent. For example, abc1, abd2,
				// chs3 gives abc1:abd2:dis, and a leading chs gives just :dis.
				if(command == "reh" || command == "chs"){
					CP.Command += ":dis";
					StartCoroutine(CP.Process());
					return;
				}
				else{
					if(firstCommand){
						firstCommand = false;
					}else{
						CP.Command+=":";
					}
					CP.Command+=finalGs.performedActions[i];
				}
			}	

			else if(GM.PlayingPeriod){
				print ("3");
				command = finalGs.performedActions[i].Substring(0,3);
				if(command == "reh" || command == "chs"){
					CP.Command += ":dis";
					print("Command:  "+CP.Command);
					StartCoroutine(CP.Process());
					return;
				}
				else{
					if(firstCommand){
						firstCommand = false;
					}else{
						CP.Command+=":";
					}
					CP.Command+=finalGs.performedActions[i];
				}
			}
			print (finalGs.performedActions[i]);
			// guardCommand collects every action, including those that the branches above did not
			// send.
			if(firstGuardCommand){
				firstGuardCommand =false;
			}else{
				guardCommand += ":";
			}
			guardCommand += finalGs.performedActions[i];
		}
		print (guardCommand);
		// This replaces whatever the branches built, and is reached only when no branch returned.
		// Nothing is started if there were no actions.
		CP.Command = guardCommand;
		if(guardCommand.Length>0){	
			if(guardCommand.Substring(0,3)!="reh" && guardCommand.Substring(0,3)!="chs"){
				CP.Command += ":dis";
			}
			StartCoroutine(CP.Process());
		}
	}
}
