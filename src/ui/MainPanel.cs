using UnityEngine;

namespace fentarix.flying.ui
{
	/// <summary>
	/// Main menu panel with empty Start and Update callbacks.
	/// </summary>
	public class MainPanel : UIPanel
	{
		// Use this for initialization
		void Start ()
		{
		
		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}
	}

}
