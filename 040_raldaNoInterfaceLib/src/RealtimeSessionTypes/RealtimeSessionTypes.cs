/*
 * Event handler types and argument classes for session events. The join, leave and active speaker
 * handlers each carry an array of clients. Each new stream handler carries an argument object
 * derived from NewStreamBaseArg, so it holds the client plus a stream typed for audio, video or
 * screen.
 */
using raldaNo.InterfaceLib.RealtimeSessionTypes;

namespace raldaNo.InterfaceLib.RealtimeSessionTypes
{
    public delegate void RealtimeSessionStoppedEventHandler(object sender, ResultEnum resultStopped);
    public delegate void ClientsJoinedEventHandler(object sender, Client[] listClients);
    public delegate void ClientsLeftEventHandler(object sender, Client[] listClients);
    public delegate void ActiveSpeakerChangedEventHandler(object sender, Client[] listClients);
    public delegate void NewAudioStreamEventHandler(object sender, NewAudioStreamArg streamInfo);
    public delegate void NewVideoStreamEventHandler(object sender, NewVideoStreamArg streamInfo);
    public delegate void NewScreenCaptureStreamEventHandler(object sender, NewScreenStreamArg streamInfo);

    public class NewStreamBaseArg
    {
        public Client client;

    }

    public class NewAudioStreamArg : NewStreamBaseArg
    {
        public IAudioStream stream;
    }

    public class NewVideoStreamArg : NewStreamBaseArg
    {
        public IVideoStream stream;
    }

    public class NewScreenStreamArg : NewStreamBaseArg
    {
        public IScreenStream stream;
    }


}
