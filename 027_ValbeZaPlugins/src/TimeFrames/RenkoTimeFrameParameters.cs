/*
 * Holds the source time frame and brick size for a Renko time frame and shows them in a property
 * grid through display names and converters. Each instance owns private copies of both parts: the
 * constructor and Clone deep-copy them, and equality and hashing use the same two parts.
 * UpdateAsync refreshes the source frame first, because the brick size's raw value is computed
 * against it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace ValbeZa.Plugins.TimeFrames
{
    public sealed class RenkoTimeFrameParameters : ITimeFrameParameters, IEquatable<ITimeFrameParameters>, ICloneable<ITimeFrameParameters>, ICloneable
    {
        private ITimeFrame _sourceTimeFrame;
        private INtbVariable _brickSize;

        [TypeConverter(typeof(TimeFrameConverter))]
        [DisplayName("Source Time-Frame")]
        public ITimeFrame SourceTimeFrame
        {
            get { return _sourceTimeFrame; }
            set { _sourceTimeFrame = value; }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DisplayName("Box Size")]
        public INtbVariable BrickSize
        {
            get { return _brickSize; }
            set { _brickSize = value; }
        }

        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(NtbVariableType.Points)]
        [DisplayName("Box Size Type")]
        public NtbVariableType BrickSizeType
        {
            // Proxies the brick size's own Type and needs a non-null BrickSize; RefreshProperties
            // makes the grid re-read the other rows after a change.
            get => BrickSize.Type;
            set => BrickSize.Type = value;
        }

        //class ctor
        public RenkoTimeFrameParameters(ITimeFrame sourceTf = null, INtbVariable brickSize = null)
        {
            // Cloning the inputs keeps the caller's objects unshared; the cast requires the
            // source's clone to be a TimeFrame.
            SourceTimeFrame = sourceTf == null ? new TimeFrame() : (TimeFrame)sourceTf.Clone();
            BrickSize = brickSize == null ? new NtbVariable() : brickSize.Clone();
        }

        public string ToBrickSizeString(IFormatProvider formatProvider)
        {
            // For example, a value of 10 with type Points gives "10 Points".
            return $"{BrickSize.Value.ToString(formatProvider)} {BrickSize.Type}";
        }

        public override bool Equals(object obj)
        {
            var item = obj as RenkoTimeFrameParameters;
            // Both parts must match and the other object must be a RenkoTimeFrameParameters; null
            // gives false.
            return item != null && SourceTimeFrame.Equals(item.SourceTimeFrame) && BrickSize.Equals(item.BrickSize);
        }

        public override int GetHashCode()
        {
            // Multiplying one hash by 397 before the XOR makes the result depend on which part
            // each hash came from.
            unchecked
            {
                // Overflow is fine, just wrap
                return (SourceTimeFrame.GetHashCode() * 397) ^ BrickSize.GetHashCode();
            }
        }

        public override string ToString()
        {
            var stf = $"(Parameters: {SourceTimeFrame} {BrickSize})";
            return $"{GetType().Name} {stf}";
        }

        [Browsable(false)]
        public bool IsValid => true;

        [Browsable(false)]
        public bool NeedsUpdate => true;
        public async Task UpdateAsync(IInstrument instrument)
        {
            await SourceTimeFrame.UpdateAsync(instrument);
            await BrickSize.CalculateRawValueAsync(instrument, SourceTimeFrame);
        }

        #region Equals

        public bool Equals(ITimeFrameParameters other)
        {
            var item = other as RenkoTimeFrameParameters;
            return item != null && SourceTimeFrame.Equals(item.SourceTimeFrame) && BrickSize.Equals(item.BrickSize);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public ITimeFrameParameters Clone()
        {
            // MemberwiseClone copies references, so both parts are then replaced with their own
            // clones.
            var nParams = (RenkoTimeFrameParameters)MemberwiseClone();
            nParams.SourceTimeFrame = (ITimeFrame)SourceTimeFrame.Clone();
            nParams.BrickSize = BrickSize.Clone();
            return nParams;
        }
        #endregion
    }
}
