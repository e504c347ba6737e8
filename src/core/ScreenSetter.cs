using UnityEngine;

namespace fentarix.flying.core
{
	public class ScreenSetter : MonoBehaviour
	{
		// Use this for initialization
		void Start ()
		{
			// Forces fullscreen at 16:9 portrait, so width 1080 gives height 1920.
			Screen.SetResolution(Screen.width, Screen.width * 16 /9, true);
		}
	}
}
