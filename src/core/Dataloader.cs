/*
 * Loads sprites from Resources into static arrays on Awake. These are 17 asteroid sprites named a1
 * to a17 and 5 star sprites named s1 to s5. The static getters need that Awake to have run.
 */
using UnityEngine;

namespace fentarix.flying.core
{
	public class Dataloader : MonoBehaviour
	{
		private int asteroidSprLength = 17;
		private string folderName = "Asteroid";
		
		private int consSprLength = 5;
		private string cFolderName = "stars";
		
		private static Sprite[] asteroidSprs;
		private static Sprite[] consSprs;
		
		void Awake ()
		{
			asteroidSprs = new Sprite[asteroidSprLength];
			consSprs = new Sprite[consSprLength];
			// The loop is one-based to match the file numbering. Star sprites load within the same
			// loop for the first five indices.
			for(int i = 1 ; i <= asteroidSprLength; i++)
			{
				asteroidSprs[i-1] = Resources.Load(string.Format("{0}/a{1}", folderName, i), typeof(Sprite)) as Sprite;
				if(i <= consSprs.Length)
				{
					consSprs[i-1] = Resources.Load(string.Format("{0}/s{1}", cFolderName, i), typeof(Sprite)) as Sprite;	
				}
				
			}
		}
		
		public static Sprite GetRandomAsteroid()
		{
			return asteroidSprs[Random.Range(0, asteroidSprs.Length)];
		}
		
		public static Sprite GetAsteroidSprite(int idx)
		{
			// Returns null for an index past the end.
			if(idx >= asteroidSprs.Length)	return null;		
			return asteroidSprs[idx];
		}
	}
}
