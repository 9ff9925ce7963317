namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// The conflict resolution strategies that are predefined in Google Play Games.
    /// </summary>
    /// <remarks>
    /// If one of the built in strategies is used, the callback given to OpenWithManualConflictResolution in ISavedGameClient
    /// will never be called.  For more information about these
    /// strategies please visit: http://developer.android.com/training/cloudsave/conflict-res.html
    /// </remarks>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// This value is 0, so a default or unset strategy means UseLongestPlaytime. The numbers
        /// are fixed. Reordering or renumbering members would change which strategy a stored or
        /// passed integer selects.
        /// </summary>
        UseLongestPlaytime = 0,
        /// <summary>
        /// Uses the original file that was opened when there was a conflict.
        /// </summary>
        UseOriginal = 1,
        /// <summary>
        /// Uses the unmerged file from the conflict resolver when there is a conflict.
        /// </summary>
        UseUnmerged = 2,
        // Provide a callback function that will be called to resolve the conflict.
        UseManual = 3,
        // Last-known good option is based on the date on the metadata, using the iterative resolution strategy
        UseLastKnownGood = 4,
        // Most-recently saved option is based on the date on the metadata, using the non-iterative resolution strategy
        UseMostRecentlySaved = 5
    }
}
