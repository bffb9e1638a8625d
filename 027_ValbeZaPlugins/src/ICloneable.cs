using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Represents the generic <see cref="ICloneable"/> interface.
    /// </summary>
    public interface ICloneable<T> : ICloneable
    {
        /// <summary>
        /// Returns a clone of yourself.
        /// </summary>
        T Clone();
    }
}
