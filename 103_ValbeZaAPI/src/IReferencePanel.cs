using System.Runtime.Versioning;
namespace ValbeZa.API
{
    /// <summary>
    /// Interface for Advanced Indicator Wizard Reference Panel which hosts assembly reference page controls
    /// </summary>
    public interface IReferencePanel
    {
        /// <summary>
        /// Takes no arguments, so the panel itself decides which reference to add.
        /// </summary>
        void AddReference();
    }
}
