/*
 * Declares a contract to attach and detach an event listener for a given meeting record.
 */
namespace App.Meetings.Contracts
{
    internal interface IMeetingStateHandler
    {
        void Attach(MeetingRecords.MeetingRecord meeting, App.Meetings.Events.IMeetingEventListener listener);

        void Detach(MeetingRecords.MeetingRecord meeting, App.Meetings.Events.IMeetingEventListener listener);
    }
}
