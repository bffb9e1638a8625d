/*
 * Declares bar-indexed series: ISeries reads values by bars-ago offset or absolute index,
 * ISeriesEx adds setting and resetting by offset, and ISeriesCollection looks a series up by time
 * frame alone or by instrument and time frame.
 */
namespace ValbeZa.Plugins
{
    using System.Collections;
    using System.Collections.Generic;

    public interface ISeriesCollection<T> : IATCollection<T>, IATSimpleCollection<T>
    {
        T this[ITimeFrame timeFrame] { get; }
        T this[IInstrument instrument, ITimeFrame timeFrame] { get; }
    }

    public interface ISeriesEx<T> : ISeries<T>
    {
        T Get(int index);
        void Set(T value);
        void Set(int barsAgo, T value);
        void Reset();
        void Reset(int barsAgo);
        bool ContainsValue(int barsAgo);
    }

    public interface ISeries<T> : IEnumerable<T>
    {
        int Count { get; }
        T this[int barsAgo] { get; }
        T GetByIndex(int index);
    }
}
