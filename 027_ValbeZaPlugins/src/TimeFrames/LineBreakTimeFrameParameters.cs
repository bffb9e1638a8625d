/*
 * Holds the settings for a derived time frame built from a source time frame and a count of line
 * breaks, which is three unless the constructor is given another value. Validity, update need and
 * updating all defer to the source, whereas equality, hashing and cloning take in both the source
 * and the count. A clone copies the count but shares the source object.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TimeFrames;

// ReSharper disable CheckNamespace

namespace ValbeZa.Plugins.TimeFrames
{
    public sealed class LineBreakTimeFrameParameters : 
        ITimeFrameParameters, 
        IEquatable<ITimeFrameParameters>,
        ICloneable<ITimeFrameParameters>,
        ICloneable
    {
        private ITimeFrame sourceTimeFrame;
        private int linesCount;

        #region Custom Properties

        [TypeConverter(typeof(TimeFrameConverter))]
        [DisplayName(@"Source Time-Frame")]
        public ITimeFrame SourceTimeFrame
        {
            get { return sourceTimeFrame; }
            set { sourceTimeFrame = value; }
        }

        [DisplayName(@"Line Breaks")]
        public int LinesCount
        {
            // No range is enforced here; any int, including zero or a negative number, is stored
            // as given.
            get { return linesCount; }
            set { linesCount = value; }
        }

        #endregion

        #region Constructors

        public LineBreakTimeFrameParameters(ITimeFrame sourceTimeFrame = null, int linesCount = 3)
        {
            SourceTimeFrame = sourceTimeFrame;
            LinesCount = linesCount;
        }

        #endregion

        #region Object overrides

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            if (obj.GetType() != GetType())
                return false;

            var other = (LineBreakTimeFrameParameters)obj;
            return true
                && Equals(SourceTimeFrame, other.SourceTimeFrame)
                && LinesCount == other.LinesCount
                ;
        }

        public override int GetHashCode()
        {
            // A null source contributes 0 and an int hashes to its own value, so a null source
            // with LinesCount 3 hashes to 3, and a source hashing to 2 with the same count gives
            // 2*17+3 = 37.
            return (SourceTimeFrame != null ? SourceTimeFrame.GetHashCode() : 0) * 17
                + LinesCount.GetHashCode()
                ;
        }

        public override string ToString()
        {
            return this.ToParametersString(System.Globalization.CultureInfo.CurrentCulture);
        }

        #endregion

        public async Task UpdateAsync(IInstrument instrument)
        {
            await SourceTimeFrame.UpdateAsync(instrument);
        }

        [Browsable(false)]
        public bool IsValid
        {
            get
            {
                return
                    SourceTimeFrame != null &&
                    SourceTimeFrame.IsValid;
            }
        }

        [Browsable(false)]
        public bool NeedsUpdate
        {
            // Reads the source without the null check that IsValid makes, so a source must be set.
            get { return SourceTimeFrame.NeedsUpdate; }
        }

        /// <summary>
        /// An object of another concrete type becomes null under the 'as' cast and then compares
        /// unequal in Equals(object), so for every input the result matches Equals(object).
        /// </summary>
        public bool Equals(ITimeFrameParameters other)
        {
            return 
                !ReferenceEquals(null, other) &&
                (ReferenceEquals(this, other) ||
                Equals((object)(other as LineBreakTimeFrameParameters)));
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        public ITimeFrameParameters Clone()
        {
            var res = new LineBreakTimeFrameParameters(SourceTimeFrame, LinesCount);
            return res;
        }
    }
}
