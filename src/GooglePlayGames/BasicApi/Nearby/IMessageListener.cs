namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Callbacks for a client to receive messages from a remote endpoint.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Method called when a message has been received from a remote endpoint.
        /// 
        /// The receiving of messages is pro-active. In order to start receiving
        /// messages from a remote endpoint you should have sent them a connection
        /// request using 
        /// <see cref="IConnectionRequestClient.SendConnectionRequest"/>
        /// and they accepted it.
        /// </summary>
        /// <returns>The message received.</returns>
        /// <param name="remoteEndpointId">Unique identifier for the other endpoint, 
        /// between 1-48 characters.</param>
        /// <param name="data">Data received</param>
        /// <param name="isReliableMessage">If set to <c>true</c> this indicates the 
        /// message received in a reliable message. Reliable messages are guaranteed to
        /// arrive, and will be delivered to the listener in order. Unreliable messages
        /// are sent on a best effort basis.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data,
                                    bool isReliableMessage);

        /// <summary>
        /// Method called when a remote endpoint has disconnected.
        ///
        /// The disconnection detection is pro-active. For a client to detect a
        /// disconnected remote endpoint it should have sent them a connection
        /// request using 
        /// <see cref="IConnectionRequestClient.SendConnectionRequest"/>
        /// and they accepted it.
        /// </summary>
        /// <returns>The remote endpoint disconnected.</returns>
        /// <param name="remoteEndpointId">Unique identifier for the other endpoint, 
        /// between 1-48 characters.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
