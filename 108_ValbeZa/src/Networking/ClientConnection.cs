/*
 * Keeps a client connection's settings and two flags in fields and properties; each setter stores
 * its argument unchanged and each getter returns the last stored value, or the type default (zero,
 * false, null) if it was never set.
 */
namespace Networking
{
    internal class ClientConnection
    {
        /// <summary>
        /// Stays zero until SetRetryCount is called; negative values are stored as given.
        /// </summary>
        private int retryCount;
        private int bufferSize;
        private bool enabled;
        private bool active;

        public string Host { get; set; }

        public int GetRetryCount()
        {
            return retryCount;
        }

        public void SetRetryCount(int a)
        {
            retryCount = a;
        }

        public int GetBufferSize()
        {
            return bufferSize;
        }

        public void SetBufferSize(int a)
        {
            bufferSize = a;
        }
        public bool IsEnabled()
        {
            return enabled;
        }

        public void SetEnabled(bool a)
        {
            enabled = a;
        }

        public bool IsActive()
        {
            return active;
        }

        public void SetActive(bool a)
        {
            active = a;
        }

        public bool CloseOnDisconnect { get; set; }
    }
}
