/*
 * Caches the object's sprite renderer and 2D box collider when it starts.
 */
using UnityEngine;

namespace fentarix.flying.core
{
	public class Constellation : MonoBehaviour
	{
		private SpriteRenderer mRenderer;
		private BoxCollider2D mCollider;

		void Start ()
		{
			mRenderer = GetComponent<SpriteRenderer>();		
			mCollider = GetComponent<BoxCollider2D>();		    
		}
		
		
	}
}
