/*
 * Uses the prefab's own object as the single item. It registers with GameManager, Reset returns
 * the item to its recorded start position, and Spawn hands over the height that GameManager passes
 * in.
 */
using UnityEngine;
using fentarix.flying.controller;

namespace fentarix.flying.core
{
	public class ItemGenerator : MonoBehaviour {

		public GameObject prefab;
		private Item item;
		private Vector2 defPos;

		// Use this for initialization
		void Start () 
		{
			GameManager.GetInstance._ItemGenerator = this;
			defPos = prefab.transform.localPosition;
		}


		public void Reset()
		{
			prefab.transform.localPosition = defPos;
		}

		public void Spawn(int highestHeight)
		{
			if(item == null)
			{
				// The Item component is looked up on first use and then reused.
				item = prefab.GetComponent<Item>();
			}
			item.Spawn(highestHeight);
		}

	}
}
