/*
 * Declares explicit add and remove methods for source event handlers, plus bulk deletion of
 * meetings by id.
 */
using System;
using MeetingEventSourceShapes;

namespace App.Meetings.Subscriptions
{
    internal interface IMeetingEventSource
    {        
        void AddHandler(EventHandler<MeetingSourceEventArgs> handler);
        void RemoveHandler(EventHandler<MeetingSourceEventArgs> handler);

        void DeleteMeetings(long[] meetingIds);
    }
}
