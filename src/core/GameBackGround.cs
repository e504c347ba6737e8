/*
 * Collects the Constellation components under this object at start. Enter and UpdateBackGround
 * have empty bodies.
 */
using UnityEngine;

namespace fentarix.flying.core
{
	public class GameBackGround : MonoBehaviour {

		private Constellation[] arrConstellation;
		// Use this for initialization
		void Start ()
		{
			arrConstellation = GetComponentsInChildren<Constellation>();

			
		}

		public void Enter()
		{
		}

		public void UpdateBackGround()
		{
		}
	}
}
