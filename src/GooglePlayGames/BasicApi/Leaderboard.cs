/*
 * Enums choosing a leaderboard's start position, time span and public or social collection.
 */
namespace GooglePlayGames.BasicApi
{
  public enum LeaderboardStart
  {
    TopScores = 1,
    PlayerCentered = 2
  }

  public enum LeaderboardTimeSpan
  {
    Daily = 1,
    Weekly = 2,
    AllTime = 3
  }

  public enum LeaderboardCollection
  {
    Public = 1,
    Social = 2
  }
}
