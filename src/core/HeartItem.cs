using UnityEngine;

namespace fentarix.flying.core
{
	/// <summary>
	/// Heart item whose behaviour comes entirely from Item; its Unity callbacks are empty.
	/// </summary>
	public class HeartItem : Item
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
