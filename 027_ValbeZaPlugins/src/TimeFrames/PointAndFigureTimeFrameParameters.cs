/*
 * Holds the settings for a derived time frame described by a source time frame, a box size kept as
 * an INtbVariable, and a reversal amount that defaults to 1 and is hidden from property grids.
 * Updating refreshes the source first and then has the box size compute its raw value against it,
 * and NeedsUpdate asks for this every time. Equality and hashing consider the source and the box
 * size, and a clone shares both the source and the same box size object. The class supplies its
 * own ToParametersString, which ToString uses to render the box size with its unit.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;

// ReSharper disable CheckNamespace

namespace ValbeZa.Plugins.TimeFrames
{
    public sealed class PointAndFigureTimeFrameParameters :
        ITimeFrameParameters,
        IEquatable<ITimeFrameParameters>,
        ICloneable<ITimeFrameParameters>,
        ICloneable
    {
        private int reversalAmount;

        #region Variables

        private ITimeFrame sourceTimeFrame;
        private INtbVariable boxSize;

        #endregion

        #region Custom Properties

        [TypeConverter(typeof(TimeFrameConverter))]
        [DisplayName(@"Source Time-Frame")]
        public ITimeFrame SourceTimeFrame
        {
            get { return sourceTimeFrame; }
            set { sourceTimeFrame = value; }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DisplayName(@"Box Size")]
        public INtbVariable BoxSize
        {
            get { return boxSize; }
            set { boxSize = value; }
        }

        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(NtbVariableType.Points)]
        [DisplayName(@"Box Size Type")]
        public NtbVariableType BoxSizeType
        {
            // Reads and writes through BoxSize, so it requires a non-null BoxSize;
            // RefreshProperties.All has a property grid re-read all properties after a change.
            get { return BoxSize.Type; }
            set { BoxSize.Type = value; }
        }

        [DisplayName(@"Reversal Amount")]
        [Browsable(false)]
        public int ReversalAmount
        {
            get { return reversalAmount; }
            set { reversalAmount = value; }
        }

        #endregion

        #region Constructors

        public PointAndFigureTimeFrameParameters(ITimeFrame sourceTf = null, INtbVariable boxSize = null
            , int reversalAmount = 1)
        {
            SourceTimeFrame = sourceTf;
            BoxSize = boxSize;
            ReversalAmount = reversalAmount;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Starts from BoxSize.DefaultValue formatted with the provider, then marks the unit:
        /// Percent appends '%', Points appends 'p', Pip puts 'p' in front, and Number or any other
        /// type adds nothing. A value that formats as 10 thus becomes "10%", "10p", "p10" or "10".
        /// </summary>
        public string ToParametersString(IFormatProvider formatProvider)
        {
            string result = Convert.ToString(BoxSize.DefaultValue, formatProvider);
            switch(BoxSizeType)
            {
                case NtbVariableType.Number:
                default:
                    break;
                case NtbVariableType.Percent:
                    result += '%';
                    break;
                case NtbVariableType.Pip:
                    result = 'p' + result;
                    break;
                case NtbVariableType.Points:
                    result += 'p';
                    break;
            }

            return result;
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

            var other = (PointAndFigureTimeFrameParameters)obj;
            // ReversalAmount is not compared, so instances differing only in reversal amount are
            // equal; GetHashCode leaves it out too, which keeps the two consistent.
            return true
                   && Equals(SourceTimeFrame, other.SourceTimeFrame)
                   && Equals(BoxSize, other.BoxSize);
        }

        public override int GetHashCode()
        {
            return (SourceTimeFrame != null ? SourceTimeFrame.GetHashCode() : 0) * 17
                 + BoxSize.GetHashCode();
        }

        public override string ToString()
        {
            // As an instance method, this class's ToParametersString is chosen over any extension
            // method of the same name, so the string shows only the box size.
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
            get { return true; }
        }

        public async Task UpdateAsync(IInstrument instrument)
        {
            await SourceTimeFrame.UpdateAsync(instrument);
            // Awaited after the source update has finished, so the raw box size is computed
            // against the refreshed source.
            await BoxSize.CalculateRawValueAsync(instrument, SourceTimeFrame);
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
            // BoxSize is passed by reference, so setting BoxSizeType on the clone also changes it
            // on this instance.
            var res = new PointAndFigureTimeFrameParameters(SourceTimeFrame, BoxSize, ReversalAmount);
            return res;
        }
    }
}
