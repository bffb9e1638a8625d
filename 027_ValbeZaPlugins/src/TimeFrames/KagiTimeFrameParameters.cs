/*
 * Holds the settings for a derived time frame: a source time frame and a reversal amount kept as
 * an INtbVariable, whose unit type is edited through ReversalType. Updating first refreshes the
 * source and then has the reversal compute its raw value against that instrument and source, and
 * NeedsUpdate asks for this every time. Equality and hashing cover both the source and the
 * reversal, while cloning shares the source but copies the reversal where it can. ToReversalString
 * renders the reversal's default value with a mark chosen by its type.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;

// ReSharper disable CheckNamespace

namespace ValbeZa.Plugins.TimeFrames
{
    public sealed class KagiTimeFrameParameters :
        ITimeFrameParameters,
        IEquatable<ITimeFrameParameters>,
        ICloneable<ITimeFrameParameters>,
        ICloneable
    {
        #region Variables

        private ITimeFrame sourceTimeFrame;
        private INtbVariable reversal;

        #endregion

        #region Custom Properties

        [DisplayName(@"Source Time-Frame")]
        [TypeConverter(typeof(TimeFrameConverter))]
        public ITimeFrame SourceTimeFrame
        {
            get { return sourceTimeFrame; }
            set { sourceTimeFrame = value; }
        }

        [DisplayName(@"Reversal")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public INtbVariable Reversal
        {
            get { return reversal; }
            set { reversal = value; }
        }

        /// <summary>
        /// Both getter and setter go through Reversal, so they require a non-null Reversal;
        /// RefreshProperties.All makes a property grid re-read every property after a change, which
        /// keeps the expanded Reversal display in step with the new type.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(NtbVariableType.Points)]
        [DisplayName(@"Reversal Type")]
        public NtbVariableType ReversalType
        {
            get { return Reversal.Type; }
            set { Reversal.Type = value; }
        }

        #endregion

        #region Constructors

        public KagiTimeFrameParameters(ITimeFrame sourceTf = null, INtbVariable reversal = null)
        {
            SourceTimeFrame = sourceTf;
            Reversal = reversal;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Formats Reversal.DefaultValue with the given provider and marks the unit: Percent gets a
        /// trailing '%', Points a trailing 'p', while Pip and any other type are left bare. For
        /// example, a value that formats as 2.5 gives "2.5%" for Percent, "2.5p" for Points and
        /// "2.5" for Pip.
        /// </summary>
        public string ToReversalString(IFormatProvider formatProvider)
        {
            switch (ReversalType)
            {
                case NtbVariableType.Percent:
                    return Convert.ToString(Reversal.DefaultValue, formatProvider) + '%';
                case NtbVariableType.Pip:
                    return Convert.ToString(Reversal.DefaultValue, formatProvider);
                case NtbVariableType.Points:
                    return Convert.ToString(Reversal.DefaultValue, formatProvider) + 'p';
                default:
                    return Convert.ToString(Reversal.DefaultValue, formatProvider);
            }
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

            var other = (KagiTimeFrameParameters)obj;
            return true
                   && Equals(SourceTimeFrame, other.SourceTimeFrame)
                   && Equals(Reversal, other.Reversal);
        }

        public override int GetHashCode()
        {
            // A null source contributes 0, but Reversal is dereferenced directly, so hashing
            // requires a Reversal to be set.
            return (SourceTimeFrame != null ? SourceTimeFrame.GetHashCode() : 0) * 17
                 + Reversal.GetHashCode();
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
            // Reports true regardless of the source; UpdateAsync also recomputes the reversal's
            // raw value from the instrument.
            get { return true; }
        }

        public async Task UpdateAsync(IInstrument instrument)
        {
            await SourceTimeFrame.UpdateAsync(instrument);
            // Runs only after the source update has completed, so the reversal's raw value is
            // computed against the refreshed source.
            await Reversal.CalculateRawValueAsync(instrument, SourceTimeFrame);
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
            // The clone shares the source but gets its own copy of the Reversal object when it can
            // be copied, so changing ReversalType on the clone leaves this instance alone.
            var cloneableReversal = Reversal as ICloneable;
            // When Reversal is not ICloneable the clone holds the same object, so a ReversalType
            // change on either instance shows on both.
            var reversalCopy = cloneableReversal != null
                ? (INtbVariable)cloneableReversal.Clone()
                : Reversal;
            var res = new KagiTimeFrameParameters(SourceTimeFrame, reversalCopy);
            return res;
        }
    }
}
