/*
 * Shows or hides a UI element by switching its own GameObject.
 */
using UnityEngine;

namespace fentarix.flying.ui
{
	public class UIBase : MonoBehaviour
	{
		public virtual void On()
		{
			gameObject.SetActive(true);
		}

		public virtual void Off()
		{
			gameObject.SetActive(false);
		}
	}
}
