/*
 * Spins the object each frame by dir times diff, in degrees per second.
 */
using UnityEngine;

namespace fentarix.flying.core
{
	public class AutoRotate : MonoBehaviour
	{
		public Vector3 dir;
		public float diff = 3;
	
		void Update ()
		{
			if(this.enabled)
			{
				transform.Rotate(dir * diff * Time.smoothDeltaTime);
			}
		}
	}
}
