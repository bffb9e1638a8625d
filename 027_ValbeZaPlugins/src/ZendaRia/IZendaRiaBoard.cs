using System;

namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Represents the ZendaRia board.
    /// </summary>
    public interface IZendaRiaBoard : IZendaRiaSettingsBoard, IDisposable
    {
        /// <summary>
        /// Gets the group.
        /// </summary>
        IZendaRiaGroup YardGroup { get; }
    }
}
