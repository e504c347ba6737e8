using UnityEngine;

namespace fentarix.flying.ui
{
	/// <summary>
	/// A sound button whose "off" mark shows while its sound is off.
	/// </summary>
	public class SwitchButton : MonoBehaviour
	{
		public GameObject offMark;

		public void Switch(bool on)
		{
			offMark.SetActive(!on);
		}
	}
}
