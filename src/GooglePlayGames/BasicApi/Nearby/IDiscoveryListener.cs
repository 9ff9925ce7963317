namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Callbacks for a client to discover other nearby clients.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Method called when a remote endpoint has been found. The discovery of endpoints
        /// is pro-active and only happens after the client has started to advertise their 
        /// name using <see cref="IDiscoveryClient.StartAdvertising"/>.
        /// </summary>
        /// <returns>The endpoint found.</returns>
        /// <param name="discoveredEndpoint">Clients discovered on the network.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Method called when we lose connectivity with a remote endpoint.
        /// Must have previously been passed to OnEndpointFound.
        /// </summary>
        /// <returns>The endpoint lost.</returns>
        /// <param name="lostEndpointId">Unique identifier for the other endpoint, 
        /// between 1-48 characters.</param>
        void OnEndpointLost(string lostEndpointId);
    }
}
