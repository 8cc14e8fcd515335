// Stand-in for the Play Games plugin (sign-in, scores and achievements on the phone's game
// service): each call is logged with its arguments; nothing is sent anywhere.
using UnityEngine;

public enum GPGToastPlacement { BottomCenter }

public enum GPGLeaderboardTimeScope { AllTime }

public static class PlayGameServices
{
	public static void init(string clientId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews)
	{
		PlayerLoop.Log("PlayGameServices.init " + clientId);
	}

	public static void setAchievementToastSettings(GPGToastPlacement placement, int offset)
	{
		PlayerLoop.Log("PlayGameServices.setAchievementToastSettings " + placement + " " + offset);
	}

	public static void authenticate() { PlayerLoop.Log("PlayGameServices.authenticate"); }

	public static void submitScore(string leaderboardId, long score)
	{
		PlayerLoop.Log("PlayGameServices.submitScore " + leaderboardId + " " + score);
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		PlayerLoop.Log("PlayGameServices.unlockAchievement " + achievementId);
	}

	public static void incrementAchievement(string achievementId, int numSteps)
	{
		PlayerLoop.Log("PlayGameServices.incrementAchievement " + achievementId + " " + numSteps);
	}

	public static void showLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope)
	{
		PlayerLoop.Log("PlayGameServices.showLeaderboard " + leaderboardId + " " + timeScope);
	}

	public static void showAchievements() { PlayerLoop.Log("PlayGameServices.showAchievements"); }
}
