/*
 * An immutable message text and tag, set only by the constructor; as a readonly struct, it is
 * copied by value on each assignment.
 */
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    public readonly struct SocialNetworkMessageDraft
    {
        readonly string m_Message;
        readonly string m_Tag;

        public string Message
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Message; }
        }

        public string Tag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Tag; }
        }

        /// <summary>
        /// Both strings are stored as given, null included, and default(SocialNetworkMessageDraft)
        /// has both set to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SocialNetworkMessageDraft(string message, string tag)
        {
            m_Message = message;
            m_Tag = tag;
        }
    }
}
