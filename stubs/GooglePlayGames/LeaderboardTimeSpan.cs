// Stand-in for GooglePlayGames.BasicApi.LeaderboardTimeSpan of the Google Play Games plugin for Unity.
// Plain stand-in: only the values that src/ and the stand-in use.
namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardTimeSpan
    {
        Daily = 1,
        AllTime = 3
    }
}
