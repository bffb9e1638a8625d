/*
 * Carries the Uri of a clicked link, fixed at construction, together with a Cancel flag that
 * handlers can set and read back.
 */
using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    public class LinkClickedCancelEventArgs
    {
        bool m_Cancel;
        readonly Uri m_Url;

        public bool Cancel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Cancel; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Cancel = value; }
        }

        public Uri Url
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Url; }
        }

        /// <summary>
        /// The link as written.
        /// </summary>
        public string Link => m_Url?.OriginalString;

        /// <summary>
        /// A null url is kept, so Url then returns null and Link returns null through the ?.
        /// operator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LinkClickedCancelEventArgs(Uri url) { m_Url = url; }
    }
}
