// Stand-in for the Play Games plugin, which these machines lack: activating it makes it the platform behind
// Unity's Social, whose stand-in does the sign-in and the leaderboard.
using System;

namespace GooglePlayGames
{
	public static class PlayGamesPlatform
	{
		public static bool DebugLogEnabled { get; set; }

		public static void Activate()
		{
			Console.WriteLine("play games: activated");
		}
	}
}

namespace GooglePlayGames.BasicApi
{
}
