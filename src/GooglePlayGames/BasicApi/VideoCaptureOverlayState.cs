namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The options for the video capture overlay state.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        /// <summary>
        /// No member is 0, so a default value matches no state.
        /// </summary>
        Unknown = -1,
        Shown = 1,
        Started = 2,
        Stopped = 3,
        Dismissed = 4
    }
}
