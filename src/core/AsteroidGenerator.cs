/*
 * Keeps a fixed pool of 30 asteroids stacked 1.5 units apart, from 0 to 43.5, and recycles them
 * upward as the ship climbs. bottomIdx points at the lowest one. Each UpdateAsteroid call can move
 * it to the top and advance the index, wrapping from 30 back to 0. RefreshAll restores the
 * starting stack.
 */
using UnityEngine;
using fentarix.flying.controller;

namespace fentarix.flying.core
{
	public class AsteroidGenerator : MonoBehaviour
	{
		public GameObject asPrefab;
		
		private Asteroid[] arrAsteroid;
		private Asteroid bottomAsteroid;
		private int bottomIdx;
		private int length = 30;
		private float offSet = 1.5f;
		
		void Start()
		{
			// Registers with GameManager, which passes in ship heights.
			GameManager.GetInstance._Generator = this;
			arrAsteroid = new Asteroid[length];
			
			for(int i = 0 ; i < arrAsteroid.Length; i++)
			{
				GameObject obj = Instantiate(asPrefab) as GameObject;
				obj.transform.parent = this.transform;
				
				arrAsteroid[i] = obj.GetComponent<Asteroid>();
				arrAsteroid[i].SetY(offSet * i);
				arrAsteroid[i].SetRandomX();
				arrAsteroid[i].SetAsteroid();
			}
			
			SetBottomAsteroid(0);
		}
		
		public void UpdateAsteroid(float shipHeight)
		{
			// When the ship is more than 20 above the lowest asteroid, that asteroid jumps 45 (1.5
			// × 30) to sit above the top one. For example, bottom 0 with ship 21 moves it to 45.
			// At most one asteroid moves per call.
			if(shipHeight - bottomAsteroid.GetHeight() > 20)
			{
				bottomAsteroid.AddHeight(offSet * length);
				bottomAsteroid.SetRandomX();
				SetBottomAsteroid(++bottomIdx);
			}
		}
	
		public void RefreshAll()
		{
			for(int i = 0 ; i < arrAsteroid.Length; i++)
			{
				arrAsteroid[i].SetY(offSet * i);
				arrAsteroid[i].SetRandomX();
				arrAsteroid[i].SetAsteroid();
			}
			
			SetBottomAsteroid(0);
		}
		
		private void SetBottomAsteroid(int idx)
		{
			// The pool index wraps, so after 29 comes 0.
			if(idx == length)	idx = 0;
			this.bottomIdx = idx;
			bottomAsteroid = arrAsteroid[idx];
		}
		
		
	}
	
}
