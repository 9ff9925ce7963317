using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Delegate for receiving notice about a realtime invitation from another
    /// player.  See <see cref=" IRealTimeMultiplayerClient.RegisterInvitationDelegate(InvitationReceivedDelegate)"/>.
    /// </summary>
    /// <param name="invitation">Information about the invitation.</param>
    /// <param name="shouldAutoAccept">If set to <c>true</c> then the game should
    /// automatically accept this invitation by calling 
    /// <see cref = "GooglePlayGames.BasicApi.Multiplayer.IRealTimeMultiplayerClient.AcceptInvitation"/></param>
    public delegate void InvitationReceivedDelegate(Invitation invitation,
                                                    bool shouldAutoAccept);
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// A match delegate.  Used with the TurnBasedMultiplayer API for receiving notifications
    /// when a match needs attention.
    /// </summary>
    /// <param name="match">The match that needs attention.</param>
    ///  <param name="shouldAutoLaunch">If set to <c>true</c> then the game should
    ///  automatically launch the match by calling 
    ///  <see cref="GooglePlayGames.BasicApi.Multiplayer.ITurnBasedMultiplayerClient.AcceptFromInbox"/></param>
    public delegate void MatchDelegate(TurnBasedMatch match,
                                       bool shouldAutoLaunch);
}
