/*
 * A caption and a TAState for a chart's quick indicator, with a hash code and cloning.
 */
using System;

namespace ValbeZa.Plugins
{
    public class ChartQuickIndicator : ICloneable<ChartQuickIndicator>, ICloneable
    {
        #region Properties

        public String Caption { get; set; }
        public TAState State { get; set; }

        #endregion

        #region Methods

        public override int GetHashCode()
        {
            unchecked
            {
                // The two hashes are multiplied, so a null Caption or a null State makes the
                // result 0 whatever the other is; with hashes 2 and 3 the result is 17*2*3 = 102.
                return 17 * (Caption != null ? Caption.GetHashCode() : 0)
                         * (State != null ? State.GetHashCode() : 0);
            }
        }

        public ChartQuickIndicator Clone()
        {
            return new ChartQuickIndicator
            {
                Caption = Caption,
                State = State
            };
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion
    }
}
