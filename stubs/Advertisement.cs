// Stand-in for the Unity Ads service: it records the game id and says what it would show.
using System;

namespace UnityEngine.Advertisements {

	public static class Advertisement {
		static string gameId;

		public static void Initialize (string appId, bool testMode)
		{
			gameId = appId;
			Console.WriteLine ($"Unity Ads: started with game id {appId}, test mode {testMode}");
		}

		public static bool IsReady () => gameId != null;

		public static void Show () => Console.WriteLine ("Unity Ads: would show an ad");
	}
}
