namespace ObdeVioRTLib
{
    internal sealed partial class _IDataStreamEvents_EventProvider
    {
        /// <summary>
        /// Unadvises every sink helper still hooked up and releases the connection point; Dispose
        /// calls it.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) return;
                foreach (_IDataStreamEvents_SinkHelper helper in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
