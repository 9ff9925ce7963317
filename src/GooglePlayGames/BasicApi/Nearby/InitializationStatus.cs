/*
 * Outcomes of initialization; Success is zero and so the default.
 */
namespace GooglePlayGames.BasicApi.Nearby
{
    public enum InitializationStatus
    {
        Success,
        VersionUpdateRequired,
        InternalError,
    }
}
