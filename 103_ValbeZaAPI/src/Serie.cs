/*
 * Stores per-bar values in growable lists indexed by absolute bar number, read either directly or
 * as barsAgo counted back from the bar the linked data source is processing. Series<T> fills gaps
 * and answers out-of-range reads with overridable defaults, which the typed subclasses change.
 * DataSeries keeps doubles with a parallel visibility list, optional per-bar colours and the
 * lowest index written since its last reset. Both register with an ApiDataCombineBase owner when
 * built and grow lazily through ResizeIfNeedArray on writes past the end. SeriesWrapper adapts
 * another ISeriesEx through two conversion delegates and stores nothing itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// Gives code in this assembly a way to reach any series' data source and grow its storage to a
    /// bar index without knowing the element type.
    /// </summary>
    public abstract class SeriesBase
    {
        internal abstract IApiDataCombine DataCombine { get; }

        internal abstract void ResizeIfNeedArray(int index);

        /// <summary>
        /// Sizes the initial list to the bars already loaded, so a series built on a 500-bar source
        /// starts with capacity 500; a null source or null Bars gives 0.
        /// </summary>
        protected static int GetPreferedStartupCapacity(IApiDataCombine dataFlow)
        {
            IBars bars = dataFlow != null ? dataFlow.Bars : null;
            return bars != null ? bars.Count : 0;
        }
    }

    /// <summary>
    ///     Common API number serie
    /// </summary>
    /// <typeparam name="T">Serie type</typeparam>
    public class Series<T> : SeriesBase, ISeriesEx<T> where T : IComparable<T>
    {
        private readonly IApiDataCombine _dataFlow;
        /// <summary>
        /// Values by absolute bar index; slots skipped over by a later write hold DefaultValue.
        /// </summary>
        private readonly List<T> _values;

        public Series(IDataCombine dataFlow)
        {
            // The cast gives null for a source that is not an IApiDataCombine, and CurrentIndex
            // then falls back to the last stored element.
            _dataFlow = dataFlow as IApiDataCombine;
            _values = new List<T>(GetPreferedStartupCapacity(_dataFlow));
            // Registration happens only when the source derives from ApiDataCombineBase; any other
            // source leaves the series unregistered.
            ApiDataCombineBase owner = dataFlow as ApiDataCombineBase;
            if (owner != null)
                owner.RegisterSeries(this);
        }

        /// <summary>
        /// Takes an absolute index, unlike the indexer, which takes barsAgo.
        /// </summary>
        public T Get(int index)
        {
            return GetValueByIndex(index);
        }

        public void Set(T value)
        {
            SetByIndex(CurrentIndex, value);
        }

        /// <summary>
        /// Example: with the processing bar at 10, Set(3, v) writes index 7; a barsAgo above the
        /// current index gives a negative index and the write is dropped.
        /// </summary>
        public void Set(int barsAgo, T value)
        {
            SetByIndex(CurrentIndex - barsAgo, value);
        }

        public void Reset()
        {
            Reset(0);
        }

        /// <summary>
        /// Only overwrites an existing slot with DefaultValue and never grows the list, so
        /// resetting a bar not yet stored does nothing.
        /// </summary>
        public void Reset(int barsAgo)
        {
            int index = CurrentIndex - barsAgo;
            if (index >= 0 && index < _values.Count)
                _values[index] = DefaultValue;
        }

        /// <summary>
        /// A slot equal to DefaultValue counts as empty, so in an IntSeries a deliberately stored 0
        /// reads as no value.
        /// </summary>
        public bool ContainsValue(int barsAgo)
        {
            int index = CurrentIndex - barsAgo;
            return index >= 0 && index < _values.Count && !Equals(_values[index], DefaultValue);
        }

        #region IDataSeriesEx Members

        /// <summary>
        ///     Number of elements in series
        /// </summary>
        [XmlIgnore]
        public int Count
        {
            get { return _values.Count; }
        }

        /// <summary>
        ///     Gets a value in a series bars ago
        /// </summary>
        /// <param name="barsAgo">Bars ago</param>
        /// <returns>Value</returns>
        [XmlIgnore]
        public T this[int barsAgo]
        {
            get { return GetValueByIndex(CurrentIndex - barsAgo); }
            set { Set(barsAgo, value); }
        }

        /// <summary>
        ///     Get an element from total series
        /// </summary>
        /// <param name="index">Absolute index</param>
        public T GetByIndex(int index)
        {
            return GetValueByIndex(index);
        }

        #endregion

        /// <summary>
        /// Yields stored values from index 0 upward, default-filled gaps included, whatever the
        /// current bar is.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return _values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal override IApiDataCombine DataCombine
        {
            get { return _dataFlow; }
        }

        /// <summary>
        /// Absolute index of the bar the data source is processing; barsAgo counts back from it.
        /// </summary>
        private int CurrentIndex
        {
            // With no source, the newest stored element is current, so barsAgo 0 reads it, and Set
            // on an empty unbound series targets -1 and is ignored.
            get { return _dataFlow != null ? _dataFlow.ProcessingBarIndex : _values.Count - 1; }
        }

        /// <summary>
        ///     Gets a value by specified index
        /// </summary>
        /// <param name="index">absolute bar index</param>
        /// <returns></returns>
        internal T GetValueByIndex(int index)
        {
            // Reads outside the stored range return DefaultReturnValue instead of throwing.
            if (index < 0 || index >= _values.Count)
                return DefaultReturnValue;
            return _values[index];
        }

        internal override void ResizeIfNeedArray(int index)
        {
            // Pads with DefaultValue up to and including index, so writing index 5 into an empty
            // list adds six entries.
            while (_values.Count <= index)
                _values.Add(DefaultValue);
        }

        /// <summary>
        /// Fill value for skipped bars and for Reset; ContainsValue treats it as absent.
        /// </summary>
        protected virtual T DefaultValue
        {
            get { return default(T); }
        }

        /// <summary>
        /// Returned for reads before index 0 or past the end.
        /// </summary>
        protected virtual T DefaultReturnValue
        {
            get { return default(T); }
        }

        private void SetByIndex(int index, T value)
        {
            // Negative indices are dropped silently, before any growth.
            if (index < 0)
                return;
            ResizeIfNeedArray(index);
            _values[index] = value;
        }
    }

    /// <summary>
    /// Double series in which each slot also carries a hidden flag, so a drawn 0 and a reset 0 can
    /// be told apart.
    /// </summary>
    public class DataSeries : SeriesBase, IDataSeriesEx
    {
        /// <summary>
        /// Writing this value marks the slot hidden even through Set.
        /// </summary>
        public const double InvisibleValue = double.NegativeInfinity;

        private readonly IApiDataCombine _dataCombine;
        private readonly List<double> _values;

        /// <summary>
        /// Parallel to _values: true means the slot is hidden, and newly added slots start hidden.
        /// </summary>
        private List<bool> _invisibleValues;
        /// <summary>
        /// Created on the first colour write and padded with Color.Empty, so it can be shorter than
        /// _values.
        /// </summary>
        private List<Color> _valuesColors;

        /// <summary>
        /// Lowest index written since the last ResetLastChangedIndex, or -1 when nothing has been
        /// written.
        /// </summary>
        private int _lastChangedValueIndex;

        public DataSeries(IDataCombine dataFlow)
        {
            _dataCombine = dataFlow as IApiDataCombine;
            _values = new List<double>(GetPreferedStartupCapacity(_dataCombine));
            // Starts at the same capacity because ResizeIfNeedArray grows both lists in step.
            _invisibleValues = new List<bool>(_values.Capacity);
            _lastChangedValueIndex = -1;
            ApiDataCombineBase owner = dataFlow as ApiDataCombineBase;
            if (owner != null)
                owner.RegisterSeries(this);
        }

        /// <summary>
        /// Delegates all setup to the single-argument constructor.
        /// </summary>
        [Obsolete]
        public DataSeries(IDataCombine dataFlow, MaximumBarsLookBack barsLookBack)
            : this(dataFlow)
        {
        }

        #region IDataSerieEx Members

        /// <summary>
        /// Absolute index, like GetByIndex.
        /// </summary>
        public double Get(int index)
        {
            return GetByIndex(index);
        }

        public void Set(double value)
        {
            SetByIndex(CurrentIndex, value, true);
        }

        public void Set(int barsAgo, double value)
        {
            SetByIndex(CurrentIndex - barsAgo, value, true);
        }

        public void Reset()
        {
            Reset(0);
        }

        /// <summary>
        /// Writes 0 with visible false, hiding the slot. Unlike Series&lt;T&gt;.Reset, this grows
        /// the list if needed and moves LastChangedIndex.
        /// </summary>
        public void Reset(int barsAgo)
        {
            SetByIndex(CurrentIndex - barsAgo, 0, false);
        }

        /// <summary>
        /// Answers by visibility rather than by value, so a visible 0 counts as present and a
        /// hidden value does not.
        /// </summary>
        public bool ContainsValue(int barsAgo)
        {
            return IsElementVisible(barsAgo);
        }

        /// <summary>
        ///     Number of elements in series
        /// </summary>
        [XmlIgnore]
        public int Count
        {
            get { return _values.Count; }
        }

        /// <summary>
        ///     Gets a value in a series bars ago
        /// </summary>
        /// <param name="barsAgo">Bars ago</param>
        /// <returns>Double value</returns>
        [XmlIgnore]
        public double this[int barsAgo]
        {
            get { return GetByIndex(CurrentIndex - barsAgo); }
            set { Set(barsAgo, value); }
        }

        /// <summary>
        ///     Get an element from total series
        /// </summary>
        /// <param name="index">Absolute index</param>
        public double GetByIndex(int index)
        {
            // Out-of-range reads return 0, which only the visibility check can tell apart from a
            // stored 0.
            if (index < 0 || index >= _values.Count)
                return 0;
            return _values[index];
        }

        public IEnumerator<double> GetEnumerator()
        {
            return _values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region IDataSeriesEx Members

        /// <summary>
        ///     Returns last changed element index
        /// </summary>
        public int LastChangedIndex
        {
            get { return _lastChangedValueIndex; }
        }

        /// <summary>
        ///     Resets last changed element index
        /// </summary>
        public void ResetLastChangedIndex()
        {
            // Back to -1, so the next write becomes the lowest index wherever it lands.
            _lastChangedValueIndex = -1;
        }

        /// <summary>
        ///     Returns element visibility
        /// </summary>
        /// <param name="barsAgo">Element bars ago</param>
        /// <returns></returns>
        public bool IsElementVisible(int barsAgo)
        {
            return IsElementVisibleByIndex(CurrentIndex - barsAgo);
        }

        /// <summary>
        ///     Return element visibility by index
        /// </summary>
        /// <param name="index">Element index</param>
        /// <returns></returns>
        public bool IsElementVisibleByIndex(int index)
        {
            // Indices outside the stored range read as hidden.
            return index >= 0 && index < _invisibleValues.Count && !_invisibleValues[index];
        }

        /// <summary>
        ///     Sets specified element color
        /// </summary>
        /// <param name="barsAgo">Element barsAgo</param>
        public void SetElementColor(int barsAgo, Color color)
        {
            SetElementColorByIndex(CurrentIndex - barsAgo, color);
        }

        /// <summary>
        ///     Sets speciied element color
        /// </summary>
        /// <param name="index">Element index</param>
        public void SetElementColorByIndex(int index, Color color)
        {
            if (index < 0)
                return;
            // Grows the value lists too, so colouring a bar not yet written adds hidden 0 entries
            // up to it.
            ResizeIfNeedArray(index);
            if (_valuesColors == null)
                _valuesColors = new List<Color>();
            while (_valuesColors.Count <= index)
                _valuesColors.Add(Color.Empty);
            _valuesColors[index] = color;
        }

        /// <summary>
        ///     Returns specified element color
        /// </summary>
        /// <param name="barsAgo">Element bars ago</param>
        public Color GetElementColor(int barsAgo)
        {
            return GetElementColorByIndex(CurrentIndex - barsAgo);
        }

        /// <summary>
        ///     Returns specified element color
        /// </summary>
        /// <param name="index">Element index</param>
        public Color GetElementColorByIndex(int index)
        {
            // With no colour list yet, or an index past its end, the result is Color.Empty.
            if (_valuesColors == null || index < 0 || index >= _valuesColors.Count)
                return Color.Empty;
            return _valuesColors[index];
        }

        #endregion

        #region SeriesBase Members

        internal override IApiDataCombine DataCombine
        {
            get { return _dataCombine; }
        }

        /// <summary>
        /// Absolute index of the bar the data source is processing; barsAgo counts back from it.
        /// </summary>
        private int CurrentIndex
        {
            get { return _dataCombine != null ? _dataCombine.ProcessingBarIndex : _values.Count - 1; }
        }

        #endregion

        internal override void ResizeIfNeedArray(int index)
        {
            // Grows both lists together so _values and _invisibleValues stay the same length; new
            // entries are 0 and hidden.
            while (_values.Count <= index)
            {
                _values.Add(0);
                _invisibleValues.Add(true);
            }
        }

        /// <summary>
        /// visible null leaves the hidden flag as it was; true or false sets it, and InvisibleValue
        /// forces hidden either way.
        /// </summary>
        internal void SetByIndex(int index, double value, bool? visible)
        {
            if (index < 0)
                return;
            ResizeIfNeedArray(index);
            _values[index] = value;
            if (visible.HasValue)
                _invisibleValues[index] = !visible.Value || value == InvisibleValue;
            // Tracks the minimum: last changed at 8, a write at 5 moves it to 5, and a later write
            // at 9 leaves it at 5.
            if (_lastChangedValueIndex < 0 || index < _lastChangedValueIndex)
                _lastChangedValueIndex = index;
        }
    }

    /// <summary>
    ///     Common API date serie
    /// </summary>
    public class TimeSeries : Series<DateTime>
    {
        public TimeSeries(IDataCombine dataFlow) : base(dataFlow)
        {
        }

        /// <summary>
        /// Gaps and resets use DateTime.MinValue, which ContainsValue then reports as empty.
        /// </summary>
        protected override DateTime DefaultValue
        {
            get { return DateTime.MinValue; }
        }
    }


    #region Shortcuts

    public class DateTimeSeries : TimeSeries
    {
        public DateTimeSeries(IDataCombine dataFlow) : base(dataFlow)
        {
        }
    }

    /// <summary>
    /// Keeps default(bool), so false fills gaps and ContainsValue reports a stored false as no
    /// value.
    /// </summary>
    public class BoolSeries : Series<bool>
    {
        public BoolSeries(IDataCombine dataFlow) : base(dataFlow)
        {
        }
    }

    public class FloatSeries : Series<float>
    {
        public FloatSeries(IDataCombine dataFlow) : base(dataFlow)
        {
        }

        protected override float DefaultValue
        {
            get { return 0; }
        }

        protected override float DefaultReturnValue
        {
            get { return 0; }
        }
    }

    public class ByteSeries : Series<byte>
    {
        public ByteSeries(IDataCombine dataFlow) : base(dataFlow)
        {
        }

        protected override byte DefaultValue
        {
            get { return 0; }
        }
    }

    public class SByteSeries : Series<sbyte>
    {
        public SByteSeries(IDataCombine dataFlow) : base(dataFlow)
        {
        }

        protected override sbyte DefaultValue
        {
            get { return 0; }
        }
    }

    public class ShortSeries : Series<short>
    {
        public ShortSeries(IDataCombine dataFlow) : base(dataFlow)
        {
        }

        protected override short DefaultValue
        {
            get { return 0; }
        }
    }

    public class IntSeries : Series<int>
    {
        public IntSeries(IDataCombine dataFlow) : base(dataFlow)
        {
        }

        protected override int DefaultValue
        {
            get { return 0; }
        }
    }

    public class LongSeries : Series<long>
    {
        public LongSeries(IDataCombine dataFlow) : base(dataFlow)
        {
        }

        protected override long DefaultValue
        {
            get { return 0L; }
        }
    }

    public class StringSeries : Series<string>
    {
        public StringSeries(IDataCombine dataFlow) : base(dataFlow)
        {
        }

        /// <summary>
        /// null fills gaps and marks a slot as empty for ContainsValue.
        /// </summary>
        protected override string DefaultValue
        {
            get { return null; }
        }
    }

    #endregion


    /// <summary>
    ///     Serie wrapper for convert some values from another serie on demand
    /// </summary>
    /// <typeparam name="TOrigin">Original serie type</typeparam>
    /// <typeparam name="TOutput">New serie type</typeparam>
    public class SeriesWrapper<TOrigin, TOutput> : ISeriesEx<TOutput>
    {
        private readonly ISeriesEx<TOrigin> _innerSerie;
        private readonly Func<TOrigin, TOutput> _outputConverter;
        private readonly Func<TOutput, TOrigin> _valueSaveConverter;

        /// <summary>
        /// converter runs on every read and enumeration, and converterBack on every write; no
        /// result is cached.
        /// </summary>
        public SeriesWrapper(ISeriesEx<TOrigin> innerSerie, Func<TOrigin, TOutput> converter,
            Func<TOutput, TOrigin> converterBack)
        {
            _innerSerie = innerSerie;
            _outputConverter = converter;
            _valueSaveConverter = converterBack;
        }

        public IEnumerator<TOutput> GetEnumerator()
        {
            // Each inner value is converted only as it is yielded.
            foreach (var value in _innerSerie)
                yield return GetTypeValue(value);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #region IDataSeriesEx Members

        public int Count
        {
            get { return _innerSerie.Count; }
        }

        /// <summary>
        /// There is no setter here; writes go through Set(barsAgo, value).
        /// </summary>
        public TOutput this[int barsAgo]
        {
            get { return GetTypeValue(_innerSerie[barsAgo]); }
        }

        public TOutput GetByIndex(int index)
        {
            return GetTypeValue(_innerSerie.GetByIndex(index));
        }

        public TOutput Get(int index)
        {
            return GetTypeValue(this._innerSerie.Get(index));
        }

        public void Set(TOutput value)
        {
            _innerSerie.Set(_valueSaveConverter(value));
        }

        public void Set(int barsAgo, TOutput value)
        {
            _innerSerie.Set(barsAgo, _valueSaveConverter(value));
        }

        /// <summary>
        /// Reset and ContainsValue pass straight through, so what counts as empty follows the inner
        /// series' own defaults.
        /// </summary>
        public void Reset()
        {
            _innerSerie.Reset();
        }

        public void Reset(int barsAgo)
        {
            _innerSerie.Reset(barsAgo);
        }

        public bool ContainsValue(int barsAgo)
        {
            return _innerSerie.ContainsValue(barsAgo);
        }

        #endregion

        #region Conversions

        /// <summary>
        /// The one place where inner values become the output type for all reads.
        /// </summary>
        private TOutput GetTypeValue(TOrigin doubleValue)
        {
            return _outputConverter(doubleValue);
        }

        #endregion
    }
}
