namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// The callback that is used in the saved games conflict resolution.
    /// </summary>
    /// <remarks>
    /// This callback is used when the
    /// <see cref="ConflictResolutionStrategy"/> option <see cref="ConflictResolutionStrategy.UseManual"/>
    /// is given to the <see cref="ISavedGameClient.OpenWithManualConflictResolution"/>
    /// method. The callback must call
    /// <see cref="IConflictResolver.ChooseMetadata(ISavedGameMetadata)"/> to resolve
    /// the conflict.
    /// </remarks>
    /// <param name="resolver">The resolver that will resolve the conflict. </param>
    /// <param name="original">The original file that was opened when there was a conflict.</param>
    /// <param name="originalData">The original data that was opened when there was a conflict.</param>
    /// <param name="unmerged">The unmerged metadata sent to the conflict resolver when there was a conflict.</param>
    /// <param name="unmergedData">The unmerged data sent to the conflict resolver when there was a conflict.</param>
    public delegate void ConflictCallback(IConflictResolver resolver,
                                          ISavedGameMetadata original,
                                          byte[] originalData,
                                          ISavedGameMetadata unmerged,
                                          byte[] unmergedData);
}
