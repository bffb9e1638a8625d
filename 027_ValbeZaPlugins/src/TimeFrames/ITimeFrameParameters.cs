using System;
using System.Threading.Tasks;

namespace ValbeZa.Plugins.TimeFrames
{
    /// <summary>
    /// Implements optional info for the TimeFrames.
    /// </summary>
    public interface ITimeFrameParameters : IEquatable<ITimeFrameParameters>, ICloneable<ITimeFrameParameters>
    {
        /// <summary>
        /// Defines, if this instance contains a valid info.
        /// </summary>
        /// <value>true for a valid info instance, false otherwise.</value>
        bool IsValid
        {
            get;
        }

        /// <summary>
        /// True when UpdateAsync should be called before the parameters are used.
        /// </summary>
        bool NeedsUpdate
        {
            get;
        }

        /// <summary>
        /// Refreshes the parameters for the given instrument.
        /// </summary>
        Task UpdateAsync(IInstrument instrument);
    }
}
