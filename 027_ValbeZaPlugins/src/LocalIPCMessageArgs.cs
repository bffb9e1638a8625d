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
            get { return type; }
            set { type = value; }
        }
        /// <summary>   Gets or sets the message. </summary>
        /// <value> The message. </value>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }
    }
}

#endregion // namespaces
