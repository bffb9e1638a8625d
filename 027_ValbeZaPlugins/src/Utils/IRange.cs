using System;

namespace ValbeZa.Plugins.Utils
{
    /// <summary>
    /// Represents a range of data.
    /// </summary>
    /// <typeparam name="T">The type of the range bounds.</typeparam>
    public interface IRange<T> : IEquatable<IRange<T>>
        where T : IComparable<T>
    {
        /// <summary>
        /// Bounds of the range.
        /// </summary>
        T Lower { get; }

        T Upper { get; }

        /// <summary>
        /// Tells whether the bounds form a valid range.
        /// </summary>
        bool IsCorrect();

        /// <summary>
        /// Tells whether the value lies within the bounds.
        /// </summary>
        bool IsInRange(T value);

        /// <summary>
        /// Brings the bounds into order.
        /// </summary>
        void Normalize();
    }
}
