/*
 * Event argument classes for new session streams: each pairs the Client that owns the stream, held
 * in the shared base class, with a typed audio, video or screen stream.
 */
namespace raldaNo.InterfaceLib
{
    namespace RealtimeSessionTypes
    {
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
}
