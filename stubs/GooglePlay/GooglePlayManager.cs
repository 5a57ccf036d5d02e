// Stand-in for the Android Native plugin (Google Play): GooglePlayManager, achievements and leaderboards (nothing happens while signed out).
using System;

public class GooglePlayManager : SA.Common.Pattern.SA_Singleton<GooglePlayManager>
{
	public static Action<GooglePlayResult> ActionAchievementsLoaded;
	public static Action<GooglePlayResult> ActionLeaderboardsLoaded;

	public void LoadAchievements() { }
	public void LoadLeaderBoards() { }
	public void ShowAchievementsUI() { }
	public void ShowLeaderBoardsUI() { }
	public void SubmitScoreById(string leaderboardId, int score) { }
	public void UnlockAchievementById(string achievementId) { }
}
