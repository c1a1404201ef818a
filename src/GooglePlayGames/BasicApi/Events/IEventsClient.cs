using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Events;

namespace GooglePlayGames.BasicApi.Events
{

/// <summary>
/// Event visibility. For game-defined events, this controls whether
/// the event is to be visible to players or whether it is to
/// be hidden (this is useful for events that are to be used only
/// as internal game counters that are not meant to be exposed to
/// the player in the UI).
/// </summary>
public enum EventVisibility
{
    /// <summary>
    /// Hidden event: this event does not show in the UI
    /// </summary>
    Hidden = 1,

    /// <summary>
    /// Revealed event: this event shows in the UI
    /// </summary>
    Revealed = 2
}

/// <summary>
/// Client for events manipulation.
/// </summary>
public interface IEventsClient {

    /// <summary>
    /// Asynchronously retrieves all the events visible to the local player.
    /// </summary>
    /// <param name="source">Whether to retrieve from cache or network</param>
    /// <param name="callback">(responseStatus, eventList) Response status and event list.
    /// Note: the ResponseStatus is a code indicating whether or not the request was successful,
    /// and if not, whether the failure appears to be transient. The eventList will be valid
    /// if responseStatus is SUCCESS, VALID, VALID_BUT_STALE, REQUEST_UPDATED.</param>
    void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

    /// <summary>
    /// Asynchronously retrieves the specified event.
    /// </summary>
    /// <param name="eventId">Identifies the event.</param>
    /// <param name="source">Whether to retrieve from cache or network</param>
    /// <param name="callback">(responseStatus, event) Response status and event. Note: the
    /// ResponseStatus is a code indicating whether or not the request was successful, and if not,
    /// whether the failure appears to be transient. The event will be valid if responseStatus
    /// is SUCCESS, VALID, or VALID_BUT_STALE.</param>
    void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

    /// <summary>
    /// Increments the specified event by the specified number of steps.
    /// </summary>
    /// <param name="eventId">Identifies the event to increment.</param>
    /// <param name="stepsToIncrement">Incremental number of steps.</param>
    void IncrementEvent(string eventId, uint stepsToIncrement);
}

} // namespace GooglePlayGames.BasicApi.Events
