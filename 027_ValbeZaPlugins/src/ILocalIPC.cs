/*
 * Raises message events and offers a PreFilterMessage hook over Windows Forms messages.
 */
using System;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    public interface ILocalIPC
    {
        event EventHandler<LocalIPCMessageArgs> Message;
        /// <summary>
        /// Same signature as IMessageFilter.PreFilterMessage, taking the message by reference.
        /// </summary>
        bool PreFilterMessage(ref Message m);
    }
}
