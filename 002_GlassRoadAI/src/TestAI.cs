 /*
  * Plays back a fixed script of command strings, one entry per StartAI call. Start finds the
  * scene's CommandProcessing component; each StartAI then sets that component's Command to the
  * next entry and runs its Process coroutine. StartAI therefore depends on Start having run first.
  */
 using UnityEngine;
 
 public class TestAI : MonoBehaviour
 {

     /// <summary>
     /// Index of the next AIcommands entry to send. It starts at 0 and rises by one per StartAI
     /// call, so entries go out strictly in array order.
     /// </summary>
     private int counter;
     private CommandProcessing CP;
     /// <summary>
     /// Each entry is one colon-separated string, passed whole to Command and not parsed here.
     /// Repeated entries such as "chs:PitWorker" are sent once each time their position comes up.
     /// </summary>
     string[] AIcommands = {
             "reh:FeudalLord:PitWorker:Woodcutter:Carpenter:Builder","chs:FeudalLord","spa:1:spa:2:gai:glw:woo:1:gai:brw:cla:1:dis",
             "chs:Woodcutter","pas:reb:0:0:spa:1:gai:glw:woo:2:spa:2:gai:glw:woo:2:dis",
             "chs:PitWorker","spa:2:gai:glw:san:2:dis",
             "reh:FeudalLord:PitWorker:Woodcutter:Carpenter:Builder","chs:Carpenter","pas:reb:4:0:spa:2:bub:ColonizationHouse:0:0:pay:glw:woo:1:pay:brw:cla:1:pba:ColonizationHouse:reb:0:2:gai:brw:coa:2:pba:ColonizationHouse:reb:1:2:gai:glw:coa:2:pba:ColonizationHouse:reb:3:2:gai:brw:coa:2:spa:1:gai:glw:woo:1:dis", "chs:Builder","pba:ColonizationHouse:reb:4:2:gai:glw:coa:2:pas:pay:brw:foo:1:spa:1:bub:Fischery:0:1:pay:glw:gla:1:pay:brw:bri:1:iba:Fischery:reb:2:0:gai:glw:wat:1:gai:glw:foo:3:spa:2:bub:ForestersLodge:0:2:pay:glw:woo:1:pay:glw:woo:1:pay:glw:woo:1:dis",
             "chs:PitWorker","spa:1:gai:brw:cla:1:bub:Pit:0:3:spa:2:gai:glw:san:3:dis",
             "dis",
             "chs:FeudalLord","spa:2:gai:glw:woo:1:gai:brw:cla:1:spa:1:dis",
             "reh:FeudalLord:PitWorker:Supplier:Carpenter:Builder","chs:Supplier","spa:1:gai:brw:cla:2:spa:2:bub:LandscapingOffice:1:2:pay:glw:gla:1:pay:glw:gla:1:pay:brw:cla:1:pay:brw:cla:1:pay:brw:cla:1:pay:brw:cla:1:iba:LandscapingOffice:reb:3:0:gai:glw:san:2:gai:brw:cla:2:dis",
             "chs:PitWorker","spa:2:gai:glw:san:2:dis",
             "chs:Carpenter","dis",
             "reh:FeudalLord:PitWorker:Supplier:Carpenter:Builder","chs:Supplier","spa:1:gai:brw:cla:2:spa:2:bub:TreeNursery:1:3:pay:brw:cla:1:pay:brw:cla:1:dis",
             "chs:Builder","pba:TreeNursery:reb:1:0:gai:glw:woo:2:gai:glw:foo:1:pba:TreeNursery:reb:2:2:gai:glw:woo:2:gai:brw:foo:1:pas:pay:glw:foo:1:spa:1:bub:ReedHut:1:0:pay:brw:cla:1:spa:2:bub:WoodDepot:2:0:pay:brw:cla:1:iba:WoodDepot:gai:glw:woo:4:dis",
             "chs:FeudalLord","spa:1:spa:2:gai:glw:woo:1:gai:brw:cla:1:dis",
             "chs:PitWorker","spa:1:gai:brw:cla:1:bub:Pit:2:1:spa:2:gai:brw:cla:3:dis",
             "chs:Carpenter","dis"
          };
     
     void Start()
     {
         // GameObject.Find matches the exact object name "CommandProcessing". If no such object
         // exists it returns null, and the GetComponent call throws.
         CP = GameObject.Find("CommandProcessing").GetComponent<CommandProcessing>();
         counter = 0;
     }

     // Update is called once per frame
     void Update()
     {

     }

     public void StartAI()
     {
         // Command is set before the coroutine starts, so Process sees this entry.
         CP.Command = AIcommands[counter];
         // The coroutine runs over later frames, so StartAI returns before processing finishes.
         StartCoroutine(CP.Process());
         // Once counter reaches AIcommands.Length, the next call's index is out of range and
         // throws IndexOutOfRangeException.
         counter++;
     }

 }
