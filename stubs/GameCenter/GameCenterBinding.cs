// Stand-in for the GameCenter plug-in's binding, not the plug-in itself: there is no GameCenter
// here, so the leaderboard is never available.
using UnityEngine;

public static class GameCenterBinding
{
	public static void showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope timeScope)
	{
		Engine.Output("gamecenter: leaderboard not available");
	}
}
