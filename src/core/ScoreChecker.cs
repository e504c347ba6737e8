/*
 * Persists the best score in PlayerPrefs under one key, returning 0 when none is stored.
 */
using UnityEngine;

namespace fentarix.flying.core
{
	public class ScoreChecker
	{
		private static string key = "h_score";
		
		public static int GetHighestScore()
		{
			if(PlayerPrefs.HasKey(key))
			{
				return PlayerPrefs.GetInt(key);	
			}
			return 0;
		}
		
		public static void SetHighestScore(int value)
		{
			PlayerPrefs.SetInt(key, value);
		}
	}
}
