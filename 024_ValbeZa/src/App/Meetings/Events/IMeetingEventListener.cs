using ValbeZa.Plugins;
using pyawmI58QHclu1mNUJC;
using Up0jHrEtUOONXppNe0W;
using fXe64FEsLAndO4sSAVJ;
using kNKl2NEO3oNXLhgvTEg;
using WdS8SyEjmWWTkfy2Hxr;
using stejMuEbO1AvBeV9BDW;

namespace App.Meetings.Events
{
    /// <summary>
    /// Callback set for live meeting events; every member must be implemented even when the event
    /// is ignored.
    /// </summary>
    internal interface IMeetingEventListener : JYcPQ05jcK06fkWoDC1
    {
        /// <summary>
        /// Started and Finished receive the meeting, Joined, Leaved and ParticipantUpdated receive
        /// a participant.
        /// </summary>
        void Started(o808TlEu2QrZoOrAly6 meeting);
        void Finished(o808TlEu2QrZoOrAly6 meeting);
        void Joined(TZENDcEBddJBO5MR3Jp participant);
        void Leaved(TZENDcEBddJBO5MR3Jp participant);
        void ParticipantUpdated(TZENDcEBddJBO5MR3Jp participant);
        /// <summary>
        /// New, updated and deleted chat messages all pass the same message type.
        /// </summary>
        void NewChatMessage(hXvhbME85vREpm6nlb3 message);
        void UpdateChatMessage(hXvhbME85vREpm6nlb3 message);
        void DeleteChatMessage(hXvhbME85vREpm6nlb3 message);
        /// <summary>
        /// Touch events carry their own type, separate from chat messages.
        /// </summary>
        void TouchChatMessage(mV0AoQEkO3vxdOEnK8C touch);
        /// <summary>
        /// Asked and answered questions share one question type.
        /// </summary>
        void QuestionAsk(fvb0gkEwXNmeneNLrQE question);
        void QuestionAnswer(fvb0gkEwXNmeneNLrQE question);
    }
}
