// Stand-in for the GameCenter plug-in's leaderboard time scope, not the plug-in itself.

public enum GameCenterLeaderboardTimeScope
{
	AllTime,
}
