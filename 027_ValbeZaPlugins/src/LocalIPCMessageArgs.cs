#region namespaces

using System;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    /// <summary>   Arguments for the local IPC message. </summary>
    public sealed class LocalIPCMessageArgs : EventArgs
    {
        /// <summary>   The type. </summary>
        private string type;
        /// <summary>   The message. </summary>
        private string message;

        /// <summary>   Gets or sets the type. </summary>
        /// <value> The type. </value>
        public string Type
        {
            // Returns null regardless of what was set; handlers must not dereference Type without
            // a null check.
            get { return null; }
            set { }
        }
        /// <summary>   Gets or sets the message. </summary>
        /// <value> The message. </value>
        public string Message
        {
            // Message also reads null after any assignment, since the setter stores nothing.
            get { return null; }
            set { }
        }
    }
}

#endregion // namespaces
