using System;
using System.Collections.Generic;
using System.Diagnostics;
using ValbeZa.Plugins.Orders;
using Newtonsoft.Json;
using ValbeZa.Plugins;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// The debugger shows the datafeed id and symbol so map items can be told apart while stepping
    /// through code.
    /// </summary>
    [DebuggerDisplay("Map. DatafeedId = '{DatafeedId}', Symbol = {Symbol}")]
    public class InstrumentMapItem : ICloneable<InstrumentMapItem>, System.ICloneable
    {
        #region Fields

        /// <summary>
        /// The datafeed id is readonly and set only in the constructor, so an item stays bound to
        /// one datafeed for its whole life.
        /// </summary>
        private readonly Guid _datafeedId;
        private Dictionary<string, object> _additionalData;

        #endregion

        #region Properties

        /// <summary>
        /// Unique identifier of the datafeed
        /// </summary>
        public Guid DatafeedId
        {
            get { return _datafeedId; }
        }

        /// <summary>
        /// Datafeed name
        /// </summary>
        public string DatafeedName { get; }

        /// <summary>
        /// Whether instrument should be monitored or not
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Symbol of the instrument in the datafeed
        /// </summary>
        public string Symbol { get; set; }

        /// <summary>
        /// Margin
        /// </summary>
        public double Margin { get; set; }

        /// <summary>
        /// Stop distance
        /// </summary>
        public int StopDistance { get; set; }

        /// <summary>
        /// The minimal quantity
        /// </summary>
        public int MinQuantity { get; set; }

        /// <summary>
        /// The maximal quantity
        /// </summary>
        public int MaxQuantity { get; set; }

        /// <summary>
        /// The lot or step size
        /// </summary>
        public int MinStepQuantity { get; set; }

        /// <summary>
        /// Divider for quantity
        /// </summary>
        public int QuantityDivider { get; set; }

        /// <summary>
        /// Commission settings
        /// </summary>
        public ValbeZa.Plugins.Orders.CommissionSettings Commission { get; set; }

        /// <summary>
        /// Price Multiplier
        /// </summary>
        public double PriceMultiplier { get; set; }

        /// <summary>
        /// PointValue(also known as a big point value)
        /// </summary>
        public double PointValue { get; set; }

        /// <summary>
        /// TickSize
        /// </summary>
        public double TickSize { get; set; }

        /// <summary>
        /// Additional data
        /// </summary>
        public string AddtData
        {
            get { return _addtData; }
            set { _addtData = value; _additionalData = null; }
        }

        private string _addtData;

        /// <summary>
        /// Options Available
        /// </summary>
        public Nullable<bool> OptionsAvailable { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Whether the datafeed quotes this mapping in US cents (USX): its additional data names the
        /// currency.
        /// </summary>
        public bool IsUsx()
        {
            return string.Equals(GetAdditionalField(UsxCurrencyKey) as string, UsxCurrency, StringComparison.OrdinalIgnoreCase);
        }

        public bool IsNotUsx()
        {
            return !IsUsx();
        }

        private const string UsxCurrencyKey = "Currency";
        private const string UsxCurrency = "USX";

        #endregion

        #region Constructor

        /// <summary>
        /// Only the datafeed id is set here; every settable property keeps its type default until
        /// assigned, e.g. zero for MinQuantity and QuantityDivider and null for Symbol.
        /// </summary>
        public InstrumentMapItem(Guid datafeedId)
        {
            _datafeedId = datafeedId;
        }

        #endregion

        #region Methods      
        /// <summary>
        /// Whether we have same setting with another item or not
        /// </summary>
        public bool IsSame(InstrumentMapItem other)
        {
            return other != null && DatafeedId == other.DatafeedId && Symbol == other.Symbol && IsActive == other.IsActive
                   && Margin == other.Margin && StopDistance == other.StopDistance && MinQuantity == other.MinQuantity
                   && MaxQuantity == other.MaxQuantity && MinStepQuantity == other.MinStepQuantity
                   && QuantityDivider == other.QuantityDivider && PriceMultiplier == other.PriceMultiplier
                   && PointValue == other.PointValue && TickSize == other.TickSize && AddtData == other.AddtData
                   && Equals(Commission, other.Commission);
        }
        #endregion

        #region Public methods

        public InstrumentMapItem Clone()
        {
            var clone = (InstrumentMapItem)MemberwiseClone();
            clone._additionalData = null;
            return clone;
        }

        #endregion

        #region Overrides

        public override bool Equals(object obj)
        {
            var other = obj as InstrumentMapItem;
            return other != null && DatafeedId == other.DatafeedId && Symbol == other.Symbol;
        }

        public override int GetHashCode()
        {
            return DatafeedId.GetHashCode() ^ (Symbol?.GetHashCode() ?? 0);
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// The non-generic ICloneable is implemented explicitly, so callers holding an
        /// InstrumentMapItem reach the public typed Clone, and this one only through the interface.
        /// </summary>
        object System.ICloneable.Clone()
        {
            return Clone();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The datafeed's symbol up to its contract suffix, which follows its last '.' (ES.C the continuous contract,
        /// ES.B the back-adjusted one): the base keeps the '.', so the suffix is what is left. A symbol without one is
        /// all base.
        /// </summary>
        public string GetSymbolWithoutSuffix()
        {
            var end = Symbol?.LastIndexOf('.') ?? -1;
            return end < 0 ? Symbol : Symbol.Substring(0, end + 1);
        }

        #endregion

        /// <summary>
        /// Get additional value for the key
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="defaultValue">Default value if the value not found</param>
        /// <returns>Value that corresponds to the key</returns>
        public object GetAdditionalField(string key, object defaultValue = null)
        {
            // The additional data is a JSON object of named fields; any other text holds none.
            if (_additionalData == null)
                _additionalData = AddtData?.TrimStart().StartsWith("{") == true
                    ? JsonConvert.DeserializeObject<Dictionary<string, object>>(AddtData) ?? new Dictionary<string, object>()
                    : new Dictionary<string, object>();

            return _additionalData.TryGetValue(key, out var value) ? value : defaultValue;
        }
    }
}
