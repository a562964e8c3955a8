using UnityEngine;

	/// <summary>
	/// A click control that asks the PopUpManager's PopUp to show on its next frame.
	/// </summary>
	public class PopUpOff : MonoBehaviour {

		private PopUp pop;
		public bool active = false;

	// Use this for initialization
		void Start () {
			active = true;
			pop = GameObject.Find("PopUpManager").GetComponent<PopUp>();	
		}
		
		// Update is called once per frame
		void Update () {

		}

		void OnClick () {
			if (active) {
				pop.PP = true;
			}
		}
	}
