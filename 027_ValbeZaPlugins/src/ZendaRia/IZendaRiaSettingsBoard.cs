using System;

namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// A control that asks for the ZendaRia settings editor through its event.
    /// </summary>
    public interface IZendaRiaSettingsBoard : IControl, IDisposable
    {
        /// <summary>
        /// Raised when the settings editor should be opened.
        /// </summary>
        event EventHandler RequestZendaRiaSettingsEditor;
    }
}
