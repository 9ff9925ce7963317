namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Used with the various CLIENT.Load* methods.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// The first member is 0, so ReadCacheOrNetwork is the default value.
        /// </summary>
        ReadCacheOrNetwork,
        ReadNetworkOnly
    }
}
