/*
 * Builds growable lists of doubles for indicator work and folds incoming values into bars of a
 * fixed minute span. DoubleSeries keeps one list. Some of its methods index from the start (Get,
 * GetInvers, SetInvers) and others count back from the end (Set with itemsAgo, SMA, StdDev). It
 * grows on demand by padding with 0.0 and computes averages, Bollinger bands and trend checks over
 * the list. MTFBarSeries keeps four DoubleSeries for open, close, high and low, and MTFBarSerie
 * keeps one series of a chosen type. Both append a new item once enough minutes have passed since
 * the last bar start, and otherwise merge the value into the last item.
 */
using ValbeZa.Plugins;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Series of double values
    /// </summary>
    public class DoubleSeries
    {
        /// <summary>
        /// Item 0 is the oldest value and Set(double) appends at the end. The constructor taking an
        /// IDataSeries stores whatever list GetDataList returns.
        /// </summary>
        private readonly List<double> _items;

        public DoubleSeries()
        {
            _items = new List<double>();
        }

        public DoubleSeries(IDataSeries ds)
        {
            _items = ds.GetDataList();
        }

        /// <summary>
        /// Any negative index also returns true.
        /// </summary>
        public bool IsValidPlot(int index)
        {
            //Testing more than 0.0 results in issues, i.e. with backsorted series. IsValidPlot(x) then is never returning true, as there are always values above 0.0, if there is more than 1 value in the series
            return (_items.Count - 1) >= index;
        }

        /// <summary>
        /// Counts from the oldest item. Any index outside 0..Count-1 yields 0 instead of throwing,
        /// so a stored 0.0 and a missing item look the same.
        /// </summary>
        public double Get(int index)
        {
            if (index >= 0 && _items.Count > index)
                return _items[index];

            return 0;
        }

        /// <summary>
        /// Sets a value to the series, where itemsAgo is the position/count
        /// from the last item in the series. Missing values are filled with 0.0 items.
        /// </summary>
        /// <param name="expectedCount"></param>
        /// <param name="itemsAgo"></param>
        /// <param name="value"></param>
        public void Set(int expectedCount, int itemsAgo, double value)
        {
            // Pads with 0.0 until expectedCount is a valid index. For example, with 3 items and
            // expectedCount 5, three zeros are added and Count becomes 6.
            while (_items.Count <= expectedCount)
                _items.Add(0.0);

            // itemsAgo counts back from expectedCount, not from the current end: expectedCount 5
            // with itemsAgo 2 writes index 3. An index out of range is ignored.
            int index = expectedCount - itemsAgo;
            if (index >= 0 && index < _items.Count)
                _items[index] = value;
        }

        /// <summary>
        /// Sets a value to the end of the series, where itemsAgo is the 
        /// position/count from the last item in the series.
        /// </summary>
        /// <param name="itemsAgo"></param>
        /// <param name="value"></param>
        public void Set(int itemsAgo, double value)
        {
            // itemsAgo 0 overwrites the last item and 1 the one before. The list never grows, so
            // an empty series or itemsAgo >= Count changes nothing.
            int index = _items.Count - 1 - itemsAgo;
            if (index >= 0 && index < _items.Count)
                _items[index] = value;
        }

        /// <summary>
        /// Sets the value at the given array position. Missing values
        /// before the item are filled with 0.0 items.
        /// </summary>
        /// <param name="atItem"></param>
        /// <param name="value"></param>
        public void SetInvers(int atItem, double value)
        {
            // atItem is a plain index from the oldest item and the list grows with 0.0 up to it. A
            // negative atItem skips the loop and makes the indexer throw.
            while (_items.Count <= atItem)
                _items.Add(0.0);

            _items[atItem] = value;
        }

        public double GetInvers(int atItem)
        {
            if (atItem >= 0 && atItem < _items.Count)
                return _items[atItem];

            return 0;
        }


        /// <summary>
        /// Adds the given value as new last item of the series
        /// </summary>
        /// <param name="value"></param>
        public void Set(double value)
        {
            _items.Add(value);
        }

        /// <summary>
        /// For example, SMA 10, StdDev 0.5 and factor 2 give an upper band of 11 and a lower band
        /// of 9.
        /// </summary>
        public double BollingerUpper(int barsAgo, int period, double stdDefFactor) => SMA(barsAgo, period) + stdDefFactor * StdDev(barsAgo, period);
        public double BollingerLower(int barsAgo, int period, double stdDefFactor) => SMA(barsAgo, period) - stdDefFactor * StdDev(barsAgo, period);

        public double StdDev(int barsAgo, int period)
        {
            List<double> range;

            // Takes the period items ending barsAgo items before the last one. For example, Count
            // 10, barsAgo 2 and period 3 give indexes 5..7. If that window would reach past the
            // start, the first min(period, Count) items are used instead.
            if (barsAgo + period < _items.Count)
                range = _items.GetRange(_items.Count - barsAgo - period, period);
            else
                range = _items.GetRange(0, Math.Min(period, _items.Count));

            double avg = range.Count > 0 ? range.Average() : 0.0;

            // Divides by period - 1 (the sample form), whatever number of items the window held.
            return Math.Sqrt(range.Select(x => (x - avg) * (x - avg)).Sum() / (period - 1));
        }

        public double SMA(int barsAgo, int period)
        {
            double avg = 0.0;
            double count = 0;
            int fIndex;

            // i = barsAgo reads the item barsAgo before the last, and the loop stops at the oldest
            // item. For example, items [1,2,3,4] with barsAgo 1 and period 2 average 3 and 2 to
            // 2.5. With barsAgo >= Count nothing is added and 0/0 gives NaN.
            for (int i = barsAgo; i < barsAgo + period; i++)
            {
                if (i >= _items.Count)
                    break;
                fIndex = i;
                avg += _items[_items.Count - 1 - fIndex];
                count += 1;
            }

            return avg / count;
        }

        public double EMA(int barsAgo, int period)
        {
            // Performs one smoothing step, with Get indexing from the oldest item. Period 9 gives
            // alpha 0.2, and current 10 with previous 5 gives 0.2*10 + 0.8*5 = 6. A previous value
            // of exactly 0.0, which includes an out-of-range index, returns 0.
            double alpha = 2.0 / (period + 1.0);

            double currentValue = Get(barsAgo);

            double previousValue = Get(barsAgo - 1);
            if (previousValue == 0.0)
                return 0.0;
            previousValue = alpha * currentValue + (1.0 - alpha) * previousValue;

            return previousValue;
        }

        public static int GetTimeAsInt(DateTime dateTime)
        {
            // Packs the time of day as HHMMSS, so 14:05:09 becomes 140509 and the date is ignored.
            TimeSpan timeOfDay = dateTime.TimeOfDay;
            return timeOfDay.Hours * 10000 + timeOfDay.Minutes * 100 + timeOfDay.Seconds;
        }

        public void Invert()
        {
            // Copies to a temporary list first so the reversal can refill _items in place.
            var tmp = new List<double>(_items);
            _items.Clear();

            for (int i = tmp.Count - 1; i >= 0; i--)
                _items.Add(tmp[i]);
        }

        //smoother = (number of initial bars for average up/down bar calcs) - (number of periods in your pmo indicator calcs)
        public int GetInitialPeriods(int maPeriod)
        {
            // Records each move between neighbours. When item i is above item i+1, the difference
            // goes to goup and 0 to godown, and the reverse when it is below. Both end with Count
            // - 1 values.
            DoubleSeries goup = new DoubleSeries();
            DoubleSeries godown = new DoubleSeries();

            for (int i = 0; i < _items.Count - 1; i++)
            {
                if (_items[i] > _items[i + 1])
                {
                    goup.Set(_items[i] - _items[i + 1]);
                    godown.Set(0);
                }
                else if (_items[i] < _items[i + 1])
                {
                    goup.Set(0);
                    godown.Set(_items[i + 1] - _items[i]);
                }
                else
                {
                    goup.Set(0);
                    godown.Set(0);
                }
            }

            // A series no longer than maPeriod has all its own items overwritten with its last
            // value. goup and godown are already filled and stay unchanged.
            if (Count() <= maPeriod)
                InitializeMASeriesForStop(maPeriod, Get(Count() - 1));

            double avgup = 0, avgdown = 0;

            // Sums the first Count - maPeriod moves. When Count <= maPeriod the sums stay 0, the
            // ratio is 0 and the result is maPeriod * 4.
            for (int i = 0; i < Count() - maPeriod; i++)
            {
                avgup = avgup + goup.Get(i);
                avgdown = avgdown + godown.Get(i);
            }

            // Keeps the ratio finite. For example, an up sum of 2.0 with no down moves gives
            // 20000, which is above 16.5, so the result is maPeriod * 5.
            if (avgdown == 0)
                avgdown = 0.0001;

            if (avgup / avgdown < 16.5)
                return maPeriod * 4;
            return maPeriod * 5;
        }

        /// <summary>
        /// Overwrites up to maPeriod items with stopPrice, from the newest backwards. A shorter
        /// series is overwritten entirely and Count never changes.
        /// </summary>
        public void InitializeMASeriesForStop(int maPeriod, double stopPrice)
        {
            int fl1 = 0;

            for (int i = Count() - 1; i >= Math.Max(0, Count() - maPeriod); i--)
            {
                SetInvers(i, stopPrice);
                fl1 = fl1 + 1;
                if (fl1 == maPeriod)
                    return;
            }
        }

        public double GetSmoothed(double newValue, int smoother)
        {
            // Appending first means the length checks and the averaging include newValue.
            Set(newValue);

            if (Count() < smoother
                || smoother == 0
                ||  Count() < smoother - 2)
                return newValue;

            double alpha = 2.0 / (smoother + 1.0);
            double result = 0;

            // Seeds result with the newest item only when Count - 1 > smoother. Otherwise the seed
            // stays 0.
            for (int i = Count() - 1; i > smoother; i--)
            {
                result = _items[i];
                break;
            }

            // Applies the step over indexes Count-1 down to Count-smoother+1. For example, Count
            // 10 and smoother 3 use items 9 and 8 with alpha 0.5.
            for (int i = Count() - 1; i > Count() - smoother; i--)
            {
                result = alpha * Get(i) + (1.0 - alpha) * result;
            }

            return result;
        }

        public bool IsRising(int barsAgo, int barsBack, int MA)
        {
            // Get counts from the oldest item here, so index barsAgo + MA lies further toward the
            // newest end than barsAgo.
            if (Get(barsAgo + MA) > Get(barsAgo))
                return false;

            DoubleSeries nma = new DoubleSeries();

            // SMA counts back from the end, so the windows begin 5 items further back than barsAgo
            // and nma item 0 is the newest window.
            for (int i = barsAgo + 5; i < barsAgo + MA + 5; i++)
                nma.Set(SMA(i, barsBack));

            // Requires each of the first five averages to be at least the next older one. If MA is
            // below 5, the missing entries read as 0.
            for (int i = 0; i < 4; i++)
            {
                if (nma.Get(i) < nma.Get(i + 1))
                    return false;
            }

            return true;
        }

        public bool IsFalling(int barsAgo, int barsBack, int MA)
        {
            // Mirrors IsRising with both comparisons reversed, so the five averages must not rise
            // toward the newest window.
            if (Get(barsAgo + MA) < Get(barsAgo))
                return false;

            DoubleSeries nma = new DoubleSeries();

            for (int i = barsAgo + 5; i < barsAgo + MA + 5; i++)
                nma.Set(SMA(i, barsBack));

            for (int i = 0; i < 4; i++)
            {
                if (nma.Get(i) > nma.Get(i + 1))
                    return false;
            }

            return true;
        }

        public int Count() => _items.Count;
        /// <summary>
        /// The index counts from the oldest item.
        /// </summary>
        public void Remove(int index) => _items.RemoveAt(index);
        public void Clear() => _items.Clear();
    }

    /// <summary>
    /// Keeps the four price series in step, since each new bar appends exactly one item to every
    /// series.
    /// </summary>
    public class MTFBarSeries
    {
        private readonly DoubleSeries _closeSeries;
        private readonly DoubleSeries _openSeries;
        private readonly DoubleSeries _highSeries;
        private readonly DoubleSeries _lowSeries;

        /// <summary>
        /// Starts as DateTime.MinValue, so the first Set opens a bar unless sepMinutes exceeds the
        /// time elapsed since then.
        /// </summary>
        private DateTime _seriesTime;
        private readonly int _sepMinutes;
        private bool _isNewBarAvailable;

        public MTFBarSeries(int sepMinutes)
        {
            _closeSeries = new DoubleSeries();
            _openSeries = new DoubleSeries();
            _highSeries = new DoubleSeries();
            _lowSeries = new DoubleSeries();
            _sepMinutes = sepMinutes;
        }

        public DoubleSeries GetCloseSeries()
        {
            return _closeSeries;
        }

        public DoubleSeries GetOpenSeries()
        {
            return _openSeries;
        }

        public DoubleSeries GetHighSeries()
        {
            return _highSeries;
        }

        public DoubleSeries GetLowSeries()
        {
            return _lowSeries;
        }

        public void Set(DateTime time, double open, double close, double high, double low)
        {
            // Measures from the previous bar's start, which is the time of the update that opened
            // it, not a rounded boundary. For example, with 5 minutes and a bar opened at
            // 10:00:30, updates up to 10:05:29 merge and 10:05:30 opens the next bar.
            if ((time - _seriesTime).TotalMinutes >= _sepMinutes)
            {
                _openSeries.Set(open);
                _closeSeries.Set(close);
                _highSeries.Set(high);
                _lowSeries.Set(low);

                _seriesTime = time;
                _isNewBarAvailable = true;
            }
            else
            {
                // Inside a bar the open stays the first one; close follows the latest value.
                _closeSeries.Set(0, close);

                // Keeps the running maximum and minimum of the bar by comparing against its last
                // item.
                if (high > _highSeries.Get(_highSeries.Count() - 1))
                    _highSeries.Set(0, high);
                if (low < _lowSeries.Get(_lowSeries.Count() - 1))
                    _lowSeries.Set(0, low);

                _isNewBarAvailable = false;
            }
        }

        /// <summary>
        /// True only after the Set call that opened a bar, and the next merging Set clears it.
        /// </summary>
        public bool IsNewBar()
        {
            return _isNewBarAvailable;
        }
    }

    /// <summary>
    /// MultiTimeframe series based on DoubleSeries
    /// </summary>
    public class MTFBarSerie
    {
        private readonly DoubleSeries _series;

        private DateTime _seriesTime;
        private SerieType _type;

        private readonly int _sepMinutes;
        private bool _isNewBarAvailable;

        public MTFBarSerie(int sepMinutes, SerieType type)
        {
            _series = new DoubleSeries();
            _sepMinutes = sepMinutes;
            _type = type;
        }

        public DoubleSeries GetSeries()
        {
            return _series;
        }

        /// <summary>
        /// Uses the same bar-opening rule as MTFBarSeries.Set, but for one series.
        /// </summary>
        public void Set(DateTime time, double value)
        {
            if ((time - _seriesTime).TotalMinutes >= _sepMinutes)
            {
                _series.Set(value);
                _seriesTime = time;
                _isNewBarAvailable = true;
            }
            else
            {
                // The type decides how updates within a bar merge: open keeps the first value,
                // close is overwritten, high keeps the maximum and low keeps the minimum.
                switch(_type)
                {
                    case SerieType.Close:
                        _series.Set(0, value);
                        break;
                    case SerieType.High:
                        // Both comparisons read the last item by index Count - 1, and Set(0, ...)
                        // overwrites that same item.
                        if (value > _series.Get(_series.Count() - 1))
                            _series.Set(0, value);
                        break;
                    case SerieType.Low:
                        if (value < _series.Get(_series.Count() - 1))
                            _series.Set(0, value);
                        break;
                }

                _isNewBarAvailable = false;
            }
        }

        /// <summary>
        /// Every merging Set clears this flag, so callers must check it after each Set to catch a
        /// new bar.
        /// </summary>
        public bool IsNewBar()
        {
            return _isNewBarAvailable;
        }

        public enum SerieType : byte
        {
            Open,
            High,
            Low,
            Close
        }
    }
}
