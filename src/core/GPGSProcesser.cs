/*
 * Provides static wrappers over Unity's Social API backed by Google Play Games. It covers sign-in,
 * score posting and opening the leaderboard. Callback results are ignored.
 */
using UnityEngine;
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

namespace fentarix.flying.core
{
	public class GPGSProcesser : MonoBehaviour
	{
		static System.Action<bool> co;
		static System.Action<bool> cp;
		
		public GPGSProcesser()
		{}
		
		public static void PostScore(int score)
		{
			Social.ReportScore(score, Ids.LB_DISTANCE,(bool success) =>{});
		}
		
		public static void OpenLB()
		{
			Social.ShowLeaderboardUI();
		}
		
		public static void Init()
		{
			PlayGamesPlatform.DebugLogEnabled = true;
			PlayGamesPlatform.Activate();
		}
		
		public static void SignIn()
		{
			PlayGamesPlatform.DebugLogEnabled = true;
            // Play Games must be activated as the Social platform before Authenticate, or the
            // default platform handles the call.
            PlayGamesPlatform.Activate();
                        
            Social.localUser.Authenticate((bool success) =>{});  
		}
	}
}
