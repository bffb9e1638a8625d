/*
 * Handler delegate types for realtime session events: stop passes a ResultEnum, the client events
 * pass arrays of Client, and the stream events pass the typed argument objects that hold the
 * client and its stream.
 */
namespace raldaNo.InterfaceLib
{
    namespace RealtimeSessionTypes
    {
        public delegate void RealtimeSessionStoppedEventHandler(object sender, ResultEnum resultStopped);

        public delegate void ActiveSpeakerChangedEventHandler(object sender, Client[] listClients);

        public delegate void ClientsJoinedEventHandler(object sender, Client[] listClients);

        public delegate void ClientsLeftEventHandler(object sender, Client[] listClients);

        public delegate void NewVideoStreamEventHandler(object sender, NewVideoStreamArg streamInfo);

        public delegate void NewAudioStreamEventHandler(object sender, NewAudioStreamArg streamInfo);

        public delegate void NewScreenCaptureStreamEventHandler(object sender, NewScreenStreamArg streamInfo);
    }
}
