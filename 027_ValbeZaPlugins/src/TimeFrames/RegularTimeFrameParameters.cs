/*
 * Holds the settings for a plain periodic time frame, which consist only of an integer period.
 * Nothing here depends on an instrument, so no update is ever needed and updating completes at
 * once, while equality, hashing and cloning all work on the period.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;

// ReSharper disable CheckNamespace

namespace ValbeZa.Plugins.TimeFrames
{
    public sealed class RegularTimeFrameParameters :
        ITimeFrameParameters,
        IEquatable<ITimeFrameParameters>,
        ICloneable<ITimeFrameParameters>,
        ICloneable
    {
        #region Custom properties

        [Browsable(true)]
        [DisplayName(@"Period")]
        public int PeriodicityValue { get; set; }

        #endregion

        #region Constructors

        public RegularTimeFrameParameters(int periodicityValue = 0)
        {
            PeriodicityValue = periodicityValue;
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

            var other = (RegularTimeFrameParameters)obj;
            return true && Equals(PeriodicityValue, other.PeriodicityValue);
        }

        public override int GetHashCode()
        {
            // An int hashes to its own value, so a period of 5 hashes to 85.
            return PeriodicityValue.GetHashCode() * 17;
        }

        #endregion

        #region ITimeFrameParameters

        [Browsable(false)]
        public bool IsValid
        {
            // Zero, the constructor default, counts as valid; only negative periods are rejected.
            get { return PeriodicityValue >= 0; }
        }

        [Browsable(false)]
        public bool NeedsUpdate
        {
            get { return false; }
        }

        public Task UpdateAsync(IInstrument instrument)
        {
            // Returns an already completed task, so awaiting it does no work.
            return Task.FromResult(0);
        }

        #endregion

        public bool Equals(ITimeFrameParameters other)
        {
            return Equals((object)other);
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        public ITimeFrameParameters Clone()
        {
            var res = new RegularTimeFrameParameters(PeriodicityValue);
            return res;
        }
    }
}
