/*
 * Holds the settings for a time frame derived from another one, which here consist only of that
 * source time frame, exposed to property grids through display and converter attributes. Validity,
 * update need and updating are all passed on to the source, so these parameters are valid and up
 * to date exactly when the source is. Equality, hashing and cloning turn on the source alone, and
 * a clone shares the same source object rather than copying it.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;

// ReSharper disable CheckNamespace

namespace ValbeZa.Plugins.TimeFrames
{
    public sealed class HeikinAshiTimeFrameParameters :
        ITimeFrameParameters,
        IEquatable<ITimeFrameParameters>,
        ICloneable<ITimeFrameParameters>,
        ICloneable
    {
        private ITimeFrame sourceTimeFrame;

        #region Custom Properties

        [DisplayName(@"Source Time-Frame")]
        [TypeConverter(typeof(TimeFrameConverter))]
        public ITimeFrame SourceTimeFrame
        {
            get { return sourceTimeFrame; }
            set { sourceTimeFrame = value; }
        }

        #endregion

        #region Constructors

        public HeikinAshiTimeFrameParameters(ITimeFrame sourceTimeFrame = null)
        {
            SourceTimeFrame = sourceTimeFrame;
        }

        #endregion

        #region Methods

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            if (obj.GetType() != GetType())
                return false;

            var other = (HeikinAshiTimeFrameParameters)obj;
            return true
                   && Equals(SourceTimeFrame, other.SourceTimeFrame);
        }

        public override int GetHashCode()
        {
            // A null source hashes to 0, which agrees with Equals, under which two instances that
            // both have null sources are equal.
            return (SourceTimeFrame != null ? SourceTimeFrame.GetHashCode() : 0) * 17;
        }

        public override string ToString()
        {
            return this.ToParametersString(System.Globalization.CultureInfo.CurrentCulture);
        }

        #endregion

        #region ITimeFrameParameters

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
            // Unlike IsValid, this reads the source without a null check, so it requires
            // SourceTimeFrame to be set.
            get { return SourceTimeFrame.NeedsUpdate; }
        }

        public async Task UpdateAsync(IInstrument instrument)
        {
            await SourceTimeFrame.UpdateAsync(instrument);
        }

        #endregion

        public bool Equals(ITimeFrameParameters other)
        {
            // Goes through Equals(object), so null or an ITimeFrameParameters of any other
            // concrete type compares unequal.
            return Equals((object)other);
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        public ITimeFrameParameters Clone()
        {
            var res = new HeikinAshiTimeFrameParameters(SourceTimeFrame);
            return res;
        }
    }
}
