/*
 * Extends the ChoopChat state listener with media notifications. The audio and video calls take
 * only a media state. The two participant calls pair an IPC participant with its state.
 */
using ValbeZa.ZendaRia.Controls.Board.Helpers.ChoopChat;

namespace StreamStateNotifications
{
    internal interface IParticipantStateListener : ChoopChatModel.IStateListener
    {
        void NotifyAudioEnabled(ChoopChatModel.ParticipantMediaState state);

        void NotifyVideoEnabled(ChoopChatModel.ParticipantMediaState state);

        void NotifyParticipantStateChanged(ChoopChatIpcComm.IpcParticipant participant, ChoopChatModel.ParticipantMediaState state);

        void NotifyParticipantStatusUpdated(ChoopChatIpcComm.IpcParticipant participant, ChoopChatModel.ParticipantMediaState state);
    }
}
