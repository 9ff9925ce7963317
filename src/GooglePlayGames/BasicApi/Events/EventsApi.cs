using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{

    /// <summary>
    /// Visibility settings for an event.
    /// Used with <seealso cref="GooglePlayGames.BasicApi.Events.IEventsClient.FetchAllEvents"/>
    /// and <seealso cref="GooglePlayGames.BasicApi.Events.IEventsClient.FetchEvent"/>.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// The values start at 1, so a zeroed EventVisibility matches neither member.
        /// </summary>
        Hidden = 1,
        Revealed = 2
    }

    /// <summary>
    /// Both fetch methods report through a callback that carries a ResponseStatus. IncrementEvent
    /// returns nothing and gives no completion signal, so a caller cannot tell when or whether the
    /// increment went through.
    /// </summary>
    public interface IEventsClient
    {

        /// <summary>
        /// Fetch all the events used by this application.
        /// </summary>
        /// <param name="source">Source option.</param>
        /// <param name="callback">Completion handler.</param>
        void FetchAllEvents(DataSource source,
                            Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetch an event.
        /// </summary>
        /// <param name="source">Source option.</param>
        /// <param name="eventId">Event identifier.</param>
        /// <param name="callback">Completion handler.</param>
        void FetchEvent(DataSource source,
                        string eventId,
                        Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Asynchronously increments the event.
        /// </summary>
        /// <param name="eventId">Event identifier.</param>
        /// <param name="stepsToIncrement">Steps to increment.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
