// Stand-in for Reporter, the component of the "Unity Logs Viewer" asset, not that asset itself:
// only the member this project calls. It draws nothing.
using UnityEngine;

public class Reporter : MonoBehaviour
{
	public void OnGUIDraw() { }
}
