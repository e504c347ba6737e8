/*
 * Registers with GameManager and launches either the yellow or the red star on request.
 */
using UnityEngine;
using fentarix.flying.controller;

namespace fentarix.flying.core
{
	public class ShootingStarGenerator : MonoBehaviour
	{
		public ShootingStar yellow ;
		public ShootingStar red ;		
		
		// Use this for initialization
		void Start ()
		{
			GameManager.GetInstance._StarGenerator = this;		
		}

		public void Reset()
		{
			yellow.Reset();
			red.Reset();
		}
	
		public void Generate(int height)
		{
			// The integer Random.Range excludes its maximum, so this gives 0 or 1 with equal odds.
			int rand = Random.Range(0, 2);

			if(rand == 0)
			{
				yellow.Spawn(height);			
			}
			else
			{
				red.Spawn(height);
			}
		}

	}
}
