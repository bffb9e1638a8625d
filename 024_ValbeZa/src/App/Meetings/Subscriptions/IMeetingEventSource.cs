using System;
using nx0UHv4HYeuci5Cgcgo;

namespace App.Meetings.Subscriptions
{
    /// <summary>
    /// Handlers are added and removed explicitly, so each added handler should be removed with the
    /// same delegate.
    /// </summary>
    internal interface IMeetingEventSource
    {        
        void AddHandler(EventHandler<cTB33Z4VoJAU0UgACQB> handler);
        void RemoveHandler(EventHandler<cTB33Z4VoJAU0UgACQB> handler);

        /// <summary>
        /// Accepts several meeting ids at once.
        /// </summary>
        void DeleteMeetings(long[] meetingIds);
    }
}
