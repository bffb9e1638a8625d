/*
 * Holds a stream identifier, passed to the Stream base, together with the languages that
 * AudioStreamStructMarshaler decoded for it.
 */
namespace raldaNo.InterfaceLib
{
    internal class AudioStream : Stream
    {
        public Language[] Languages
        {
            get
            {
                return m_languages;
            }
        }

        internal AudioStream(string strIdentifier, Language[] languages)
            : base(strIdentifier)
        {
            m_languages = languages;
        }

        private Language[] m_languages;
    }
}
