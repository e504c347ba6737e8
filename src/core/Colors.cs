/*
 * Publishes the inspector colour list for static random picks. Awake must run before
 * GetRandomColor.
 */
using UnityEngine;

namespace fentarix.flying.core
{
	public class Colors : MonoBehaviour {

		public Color[] colors;

		private static Color[] arrStarColor;
	
		void Awake()
		{
			arrStarColor = colors;
		}

		public static Color GetRandomColor()
		{
				
			return arrStarColor[Random.Range(0, arrStarColor.Length)];
		}
	}
}
