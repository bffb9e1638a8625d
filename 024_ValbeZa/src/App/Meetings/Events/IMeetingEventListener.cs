/*
 * Declares the callbacks a meeting event listener receives, on top of the base listener contract:
 * meeting start and finish, participant join, leave and update, chat message creation, edit,
 * deletion and touch, and question asking and answering.
 */
using ValbeZa.Plugins;
using MeetingEventShapes;
using Up0jHrEtUOONXppNe0W;
using fXe64FEsLAndO4sSAVJ;
using kNKl2NEO3oNXLhgvTEg;
using WdS8SyEjmWWTkfy2Hxr;
using stejMuEbO1AvBeV9BDW;

namespace App.Meetings.Events
{
    internal interface IMeetingEventListener : IMeetingEventListenerBase
    {
        void Started(EventMeeting meeting);
        void Finished(EventMeeting meeting);
        void Joined(EventParticipant participant);
        void Leaved(EventParticipant participant);
        void ParticipantUpdated(EventParticipant participant);
        void NewChatMessage(EventChatMessage message);
        void UpdateChatMessage(EventChatMessage message);
        void DeleteChatMessage(EventChatMessage message);
        void TouchChatMessage(EventChatMessageTouch touch);
        void QuestionAsk(EventQuestion question);
        void QuestionAnswer(EventQuestion question);
    }
}
