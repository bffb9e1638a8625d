/*
 * Immutable holder for a stream identifier string, constructible only inside this assembly.
 */
namespace raldaNo.InterfaceLib
{
    public class Stream
    {
        public string Identifier
        {
            get
            {
                return m_strIdentifier;
            }
        }

        internal Stream(string strIdentifier)
        {
            m_strIdentifier = strIdentifier;
        }

        private string m_strIdentifier;
    }
}
