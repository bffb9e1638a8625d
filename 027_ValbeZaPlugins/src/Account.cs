/*
 * Holds risk settings for trading connections and for each instrument type beneath them, saves and
 * restores both as XML, and stores account values in a fixed array. A ConnectionRiskParams owns a
 * dictionary of InstrumentRiskParams keyed by instrument type. WriteToXml and ParseNode on each
 * class nest one element per instrument entry under the connection element, and parsing starts
 * from defaults so that absent attributes keep them. AccountRiskParams holds references to one
 * connection object and one of its instrument entries, so reads and writes through it act on those
 * shared objects. AccountValues maps every AccountItem to one array slot and uses NaN to mark a
 * slot with no value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ValbeZa.Plugins.Utils;
using Array = System.Array;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Event data that carries the account passed to the base class together with a second, new
    /// account given alongside it.
    /// </summary>
    public class AccountChangingEventArgs : AccountChangedEventArgs
    {
        public readonly IAccount NewAccount;

        public AccountChangingEventArgs(IAccount account, IAccount newAccount)
            : base(account)
        {
            NewAccount = newAccount;
        }
    }

    /// <summary>
    /// Risk limits for one connection, plus one InstrumentRiskParams per instrument type; a new
    /// instance starts with the values set by Reset and a single Stock entry.
    /// </summary>
    public class ConnectionRiskParams
    {
        public readonly int MaxParallelPositions;
        public readonly int MaxInvestedAmountPerPosition;

        public string ConnectionName { get; set; }
        public int MaxInvestedValue { get; set; }
        public int LongShortBalance { get; set; }
        /// <summary>
        /// The long share of the invested limit: with MaxInvestedValue 50000 and LongShortBalance
        /// 30000 it is 20000, and with the defaults (both 50000) it is 0.
        /// </summary>
        public int LongBalance { get { return (MaxInvestedValue - LongShortBalance); } }
        /// <summary>
        /// This works out to LongShortBalance: 50000 - (50000 - 30000) = 30000 in the example
        /// above, so LongBalance and ShortBalance add up to MaxInvestedValue.
        /// </summary>
        public int ShortBalance { get { return MaxInvestedValue - LongBalance; } }
        public bool UseLongShortBalance { get; set; }
        public double DailyLossLimit { get; set; }

        /// <summary>
        /// Keyed by instrument type; AccountRiskParams falls back to the Stock entry, so that entry
        /// is expected to exist.
        /// </summary>
        public Dictionary<InstrumentType, InstrumentRiskParams> InstrumentRiskParams;

        public ConnectionRiskParams(string connectionName)
        {
            ConnectionName = connectionName;
            // Reset on a fresh instance finds no dictionary, so it creates one holding only a
            // default Stock entry.
            Reset(InstrumentType.Stock);
        }

        /// <summary>
        /// Restores the connection-wide defaults: both balances 50000, long/short balancing off and
        /// DailyLossLimit 0.005. The type argument matters only when there are no instrument
        /// entries, in which case the dictionary is rebuilt with one default entry for that type.
        /// Otherwise every existing entry is reset in place and keeps its key, so no type is added
        /// or removed.
        /// </summary>
        public void Reset(InstrumentType type)
        {
            MaxInvestedValue = 50000;
            LongShortBalance = 50000;
            UseLongShortBalance = false;
            DailyLossLimit = 0.005;
            if (InstrumentRiskParams == null || InstrumentRiskParams.Count == 0)
            {
                InstrumentRiskParams = new Dictionary<InstrumentType, InstrumentRiskParams>();
                InstrumentRiskParams[type] = new InstrumentRiskParams(type);
            }
            else
            {
                foreach (var params1 in InstrumentRiskParams)
                    params1.Value.Reset();
            }
        }

        /// <summary>
        /// Builds an element with the connection name, the limit, the balance and the loss limit as
        /// attributes, plus an InstrumentRiskParams child holding one element per dictionary entry.
        /// The node is created by the given document but not appended to it, so the caller must
        /// attach it. Numbers are written with ToString in the current culture, which matches the
        /// Parse calls in ParseNode.
        /// </summary>
        public XmlNode WriteToXml(XmlDocument document)
        {
            if (document == null) throw new ArgumentNullException("document");

            XmlNode result = document.CreateNode(XmlNodeType.Element, "ConnectionRiskParams", "");

            XmlAttribute connectionName = document.CreateAttribute("ConnectionName");
            connectionName.Value = ConnectionName;
            result.Attributes.Append(connectionName);

            XmlAttribute maxInvestedValue = document.CreateAttribute("MaxInvestedValue");
            maxInvestedValue.Value = MaxInvestedValue.ToString();
            result.Attributes.Append(maxInvestedValue);

            XmlAttribute longShortBalance = document.CreateAttribute("LongShortBalance");
            longShortBalance.Value = LongShortBalance.ToString();
            result.Attributes.Append(longShortBalance);

            XmlAttribute dailyLossLimit = document.CreateAttribute("DailyLossLimit");
            dailyLossLimit.Value = DailyLossLimit.ToString();
            result.Attributes.Append(dailyLossLimit);

            // ParseNode finds the per-instrument entries by looking up this wrapper element by
            // name.
            XmlNode instrumentResult = document.CreateNode(XmlNodeType.Element, "InstrumentRiskParams", "");

            foreach (KeyValuePair<InstrumentType, InstrumentRiskParams> params1 in InstrumentRiskParams)
            {
                instrumentResult.AppendChild(params1.Value.WriteToXml(document));
            }

            result.AppendChild(instrumentResult);

            return result;
        }

        /// <summary>
        /// Rebuilds an instance from an element written by WriteToXml. A null node gives a default
        /// instance with a fixed connection name, and a missing ConnectionName attribute gives an
        /// empty name. Absent attributes keep the values Reset assigned, while present ones must
        /// parse, or Int32.Parse and double.Parse throw FormatException.
        /// </summary>
        public static ConnectionRiskParams ParseNode(XmlNode node)
        {
            if (node == null) return new ConnectionRiskParams("TWS");

            XmlAttribute connectionName = node.Attributes["ConnectionName"];
            XmlAttribute maxInvestedValue = node.Attributes["MaxInvestedValue"];
            XmlAttribute longShortBalance = node.Attributes["LongShortBalance"];
            XmlAttribute dailyLossLimit = node.Attributes["DailyLossLimit"];
            
            // The constructor has already added a default Stock entry, so a parsed Stock element
            // replaces it, and a file with no instrument entries still yields one.
            var result = new ConnectionRiskParams(connectionName != null ? connectionName.Value : String.Empty);
            if (maxInvestedValue != null)
                result.MaxInvestedValue = Int32.Parse(maxInvestedValue.Value);
            if (longShortBalance != null)
                result.LongShortBalance = Int32.Parse(longShortBalance.Value);
            if (dailyLossLimit != null)
                result.DailyLossLimit = double.Parse(dailyLossLimit.Value);
            
            // Children whose ParseNode result is null (those with no InstrumentType attribute) are
            // skipped. When two children name the same type, the later one wins because the
            // dictionary slot is overwritten.
            if (node.SelectSingleNode("InstrumentRiskParams") != null)
            {
                foreach (XmlNode csnode in node.SelectSingleNode("InstrumentRiskParams").ChildNodes)
                {
                    InstrumentRiskParams p = ValbeZa.Plugins.InstrumentRiskParams.ParseNode(csnode);
                    if (p == null) continue;
                    result.InstrumentRiskParams[p.InstrumentType] = p;
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Risk and position-sizing settings for one instrument type. The type is fixed at
    /// construction; every other setting is public and mutable, and Reset restores the defaults.
    /// </summary>
    public class InstrumentRiskParams
    {
        private readonly InstrumentType instrumentType;

        public double RiskPerTrade;
        public double RiskAmountPerTrade;
        public double MaxInvestedAmountPercentage;
        public int ParallelPositions;
        public int InvestedAmountPerPosition;
        public bool BasePositionSizingAmountOnMargin;

        private BaseRiskSource riskPerTradeSource;
        private BaseRiskSource riskAmountPerTradeSource;
        private BasePositionSizing basePositionSizing;
        
        public double FAAccountSize;

        public TimePeriod TradingFreePeriod;
        public bool TradingFreePeriodFlattern;

        public InstrumentType InstrumentType
        {
            get { return instrumentType; }
        }

        public BasePositionSizing BasePositionSizing
        {
            get { return basePositionSizing; }
            set { basePositionSizing = value; }
        }

        public BaseRiskSource RiskPerTradeSource
        {
            get { return riskPerTradeSource; }
            set { riskPerTradeSource = value; }
        }

        public BaseRiskSource RiskAmountPerTradeSource
        {
            get { return riskAmountPerTradeSource; }
            set { riskAmountPerTradeSource = value; }
        }

        /// <summary>
        /// Starts from the Reset defaults, which ParseNode relies on so that attributes missing
        /// from the XML still have a defined value.
        /// </summary>
        public InstrumentRiskParams(InstrumentType type)
        {
            instrumentType = type;
            Reset();
        }
        /// <summary>
        /// Copies the sizing and risk settings of riskParams under a different instrument type, and
        /// riskParams must not be null. Reset is not called here, and TradingFreePeriod and
        /// TradingFreePeriodFlattern are not copied, so they keep their field defaults.
        /// </summary>
        public InstrumentRiskParams(InstrumentType type,InstrumentRiskParams riskParams)
        {
            instrumentType = type;
            RiskPerTrade = riskParams.RiskPerTrade;
            RiskAmountPerTrade = riskParams.RiskAmountPerTrade;
            MaxInvestedAmountPercentage = riskParams.MaxInvestedAmountPercentage;
            ParallelPositions = riskParams.ParallelPositions;
            InvestedAmountPerPosition = riskParams.InvestedAmountPerPosition;
            BasePositionSizingAmountOnMargin = riskParams.BasePositionSizingAmountOnMargin;
            riskPerTradeSource = riskParams.riskPerTradeSource;
            riskAmountPerTradeSource = riskParams.riskAmountPerTradeSource;
            basePositionSizing = riskParams.basePositionSizing;
            FAAccountSize = riskParams.FAAccountSize;
        }

        /// <summary>
        /// Sets the defaults: 1% risk per trade (0.01), no fixed risk amount, one parallel
        /// position, both risk sources CashValue and position sizing OnRiskManagementOff. The
        /// trading-free period fields are left as they are.
        /// </summary>
        public void Reset()
        {
            RiskPerTrade = 0.01;
            RiskAmountPerTrade = 0.0;
            MaxInvestedAmountPercentage = 0.0;
            ParallelPositions = 1;
            InvestedAmountPerPosition = 0;
            BasePositionSizingAmountOnMargin = false;
            riskPerTradeSource = BaseRiskSource.CashValue;
            riskAmountPerTradeSource = BaseRiskSource.CashValue;
            basePositionSizing = ValbeZa.Plugins.BasePositionSizing.OnRiskManagementOff;
            FAAccountSize = 0;
        }

        /// <summary>
        /// Writes every setting except the trading-free period fields as attributes of one element
        /// and returns the node unattached. Enum values are written by name. The margin flag is
        /// written as True or False under the name BasePositionSizingMargin, which ParseNode must
        /// match.
        /// </summary>
        public XmlNode WriteToXml(XmlDocument document)
        {
            if (document == null) throw new ArgumentNullException("document");

            XmlNode result = document.CreateNode(XmlNodeType.Element, "InstrumentRiskParams", "");

            XmlAttribute instrumentAttr = document.CreateAttribute("InstrumentType");
            instrumentAttr.Value = instrumentType.ToString();
            result.Attributes.Append(instrumentAttr);

            XmlAttribute riskPerTradeAttr = document.CreateAttribute("RiskPerTrade");
            riskPerTradeAttr.Value = RiskPerTrade.ToString();
            result.Attributes.Append(riskPerTradeAttr);

            XmlAttribute riskPerTradeSourceAttr = document.CreateAttribute("RiskPerTradeSource");
            riskPerTradeSourceAttr.Value = riskPerTradeSource.ToString();
            result.Attributes.Append(riskPerTradeSourceAttr);

            XmlAttribute riskAmountPerTradeAttr = document.CreateAttribute("RiskAmountPerTrade");
            riskAmountPerTradeAttr.Value = RiskAmountPerTrade.ToString();
            result.Attributes.Append(riskAmountPerTradeAttr);

            XmlAttribute riskAmountPerTradeSourceAttr = document.CreateAttribute("RiskAmountPerTradeSource");
            riskAmountPerTradeSourceAttr.Value = riskAmountPerTradeSource.ToString();
            result.Attributes.Append(riskAmountPerTradeSourceAttr);

            XmlAttribute maxInvestedAmountPercentageAttr = document.CreateAttribute("MaxInvestedAmountPercentage");
            maxInvestedAmountPercentageAttr.Value = MaxInvestedAmountPercentage.ToString();
            result.Attributes.Append(maxInvestedAmountPercentageAttr);

            XmlAttribute positionSizingAttr = document.CreateAttribute("BasePositionSizing");
            positionSizingAttr.Value = basePositionSizing.ToString();
            result.Attributes.Append(positionSizingAttr);

            XmlAttribute parallerPositionsAttr = document.CreateAttribute("ParallelPositions");
            parallerPositionsAttr.Value = ParallelPositions.ToString();
            result.Attributes.Append(parallerPositionsAttr);

            XmlAttribute investedAmountPerPositionAttr = document.CreateAttribute("InvestedAmountPerPosition");
            investedAmountPerPositionAttr.Value = InvestedAmountPerPosition.ToString();
            result.Attributes.Append(investedAmountPerPositionAttr);

            XmlAttribute basePositionSizingMarginAttr = document.CreateAttribute("BasePositionSizingMargin");
            basePositionSizingMarginAttr.Value = BasePositionSizingAmountOnMargin.ToString();
            result.Attributes.Append(basePositionSizingMarginAttr);

            XmlAttribute faAccountSizeAttr = document.CreateAttribute("FAAccountSize");
            faAccountSizeAttr.Value = FAAccountSize.ToString();
            result.Attributes.Append(faAccountSizeAttr);
            
            return result;
        }

        /// <summary>
        /// Returns null for a null node or for one with no InstrumentType attribute, and the
        /// connection parser skips such results. The type and the three enum attributes go through
        /// case-sensitive Enum.Parse, which throws ArgumentException for a name the enum does not
        /// define. Numbers throw FormatException on bad text, and each absent attribute keeps its
        /// Reset default.
        /// </summary>
        public static InstrumentRiskParams ParseNode(XmlNode node)
        {
            if (node == null)
                return null;

            XmlAttribute nameAttr = node.Attributes["InstrumentType"];
            if (nameAttr == null) return null;
            InstrumentType type = (InstrumentType)Enum.Parse(typeof(InstrumentType), nameAttr.Value);

            InstrumentRiskParams result = new InstrumentRiskParams(type);

            XmlAttribute riskPerTradeAttr = node.Attributes["RiskPerTrade"];
            if (riskPerTradeAttr != null)
                result.RiskPerTrade = Double.Parse(riskPerTradeAttr.Value);

            XmlAttribute riskPerTradeSourceAttr = node.Attributes["RiskPerTradeSource"];
            if (riskPerTradeSourceAttr != null)
                result.RiskPerTradeSource = (BaseRiskSource)Enum.Parse(typeof(BaseRiskSource), riskPerTradeSourceAttr.Value);

            XmlAttribute riskAmountPerTraderAttr = node.Attributes["RiskAmountPerTrade"];
            if (riskAmountPerTraderAttr != null)
                result.RiskAmountPerTrade = Double.Parse(riskAmountPerTraderAttr.Value);

            XmlAttribute riskAmountPerTradeSourceAttr = node.Attributes["RiskAmountPerTradeSource"];
            if (riskAmountPerTradeSourceAttr != null)
                result.RiskAmountPerTradeSource = (BaseRiskSource)Enum.Parse(typeof(BaseRiskSource), riskAmountPerTradeSourceAttr.Value);

            XmlAttribute maxInvestedAmountPercentageAttr = node.Attributes["MaxInvestedAmountPercentage"];
            if (maxInvestedAmountPercentageAttr != null)
                result.MaxInvestedAmountPercentage = double.Parse(maxInvestedAmountPercentageAttr.Value);

            XmlAttribute basePositionSizingAttr = node.Attributes["BasePositionSizing"];
            if (basePositionSizingAttr != null)
                result.BasePositionSizing = (BasePositionSizing)Enum.Parse(typeof(BasePositionSizing), basePositionSizingAttr.Value);

            XmlAttribute parallelPositionsAttr = node.Attributes["ParallelPositions"];
            if (parallelPositionsAttr != null)
                result.ParallelPositions = Int32.Parse(parallelPositionsAttr.Value);

            XmlAttribute investedAmountPerPositionAttr = node.Attributes["InvestedAmountPerPosition"];
            if (investedAmountPerPositionAttr != null)
                result.InvestedAmountPerPosition = Int32.Parse(investedAmountPerPositionAttr.Value);
            
            XmlAttribute basePositionSizingMarginAttr = node.Attributes["BasePositionSizingMargin"];
            if (basePositionSizingMarginAttr != null)
                result.BasePositionSizingAmountOnMargin = String.Compare(basePositionSizingMarginAttr.Value, "true", StringComparison.OrdinalIgnoreCase) == 0;

            XmlAttribute faAccountSizeAttr = node.Attributes["FAAccountSize"];
            if (faAccountSizeAttr != null)
                result.FAAccountSize = double.Parse(faAccountSizeAttr.Value);

            return result;
        }

        /// <summary>
        /// Compares the type, the position count, the invested amount per position, both risk
        /// sources, the sizing mode and the two risk figures. The doubles count as equal within
        /// 0.000001, so 0.01 and 0.0100005 match. MaxInvestedAmountPercentage, the margin flag,
        /// FAAccountSize and the trading-free period are not compared, and other must not be null.
        /// </summary>
        public bool EqualsParams(InstrumentRiskParams other)
        {
            if (InstrumentType != other.InstrumentType)
                return false;
            if (ParallelPositions != other.ParallelPositions)
                return false;
            if (InvestedAmountPerPosition != other.InvestedAmountPerPosition)
                return false;
            if (Math.Abs(RiskAmountPerTrade - other.RiskAmountPerTrade) > 0.000001)
                return false;
            if (Math.Abs(RiskPerTrade - other.RiskPerTrade) > 0.000001)
                return false;
            if (riskAmountPerTradeSource != other.riskAmountPerTradeSource)
                return false;
            if (riskPerTradeSource != other.riskPerTradeSource)
                return false;
            if (basePositionSizing != other.basePositionSizing)
                return false;
            return true;
        }
    }

    /// <summary>
    /// A view over one connection's limits and one of its instrument entries. It stores references
    /// rather than copies, so its setters change the shared ConnectionRiskParams and
    /// InstrumentRiskParams objects, and later changes to those objects show up here.
    /// </summary>
    public class AccountRiskParams
    {
        private readonly ConnectionRiskParams connectionRiskParams;
        private readonly InstrumentRiskParams riskParams;

        public string ConnectionName {
            get { return connectionRiskParams.ConnectionName; }
        }

        public InstrumentType InstrumentType {
            get { return riskParams.InstrumentType; }
        }

        public double RiskPerTrade
        {
            get { return riskParams.RiskPerTrade; }
        }

        public double RiskAmountPerTrade
        {
            get { return riskParams.RiskAmountPerTrade; }
            
        }

        public double MaxInvestedAmountPercentage
        {
            get {  return riskParams.MaxInvestedAmountPercentage;  }
        }

        public int ParallelPositions
        {
            get { return riskParams.ParallelPositions; }
            set { riskParams.ParallelPositions = value; }
        }

		public double FAAccountSize
        {
            get { return riskParams.FAAccountSize; }
        }
        
		public int MaxInvestedValue
        {
            get { return connectionRiskParams.MaxInvestedValue; }
            set { connectionRiskParams.MaxInvestedValue = value; }
        }
        
		public int LongShortBalance
        {
            get { return connectionRiskParams.LongShortBalance; }
            set { connectionRiskParams.LongShortBalance = value; }
        }
        public int LongBalance
        {
            get { return connectionRiskParams.LongBalance; }
        }
        public int ShortBalance
        {
            get { return connectionRiskParams.ShortBalance; }
        }
        
        public bool UseLongShortBalance
        {
            get { return connectionRiskParams.UseLongShortBalance; }
        }

        public int MaxParallelPositions
        {
            get
            {	
				return connectionRiskParams.MaxParallelPositions;
			}
        }

        public int MaxInvestedAmountPerPosition
        {
            get
            {	
				return connectionRiskParams.MaxInvestedAmountPerPosition;
			}
        }

        public int InvestedAmountPerPosition
        {
            get
            {
                return riskParams.InvestedAmountPerPosition;
            }
            set
            {
                riskParams.InvestedAmountPerPosition = value;
            }
        }

        public bool BasePositionSizingAmountOnMargin
        {
            get
            {
                return riskParams.BasePositionSizingAmountOnMargin;
            }
        }

        public BasePositionSizing BasePositionSizing
        {
            get
            {
                return riskParams.BasePositionSizing;
            }
            set
            {
                riskParams.BasePositionSizing = value;
            }
        }

        public BaseRiskSource RiskPerTradeSource
        {
            get
            {
                return riskParams.RiskPerTradeSource;
            }
            set
            {
                riskParams.RiskPerTradeSource = value;
            }
        }

        public BaseRiskSource RiskAmountPerTradeSource
        {
            get
            {
                return riskParams.RiskAmountPerTradeSource;
            }
            set
            {
                riskParams.RiskAmountPerTradeSource = value;
            }
        }
        
        public TimePeriod TradingFreePeriod
        {
            get
            {
                return riskParams.TradingFreePeriod;
            }
            set
            {
                riskParams.TradingFreePeriod = value;
            }
        }

        public bool TradingFreePeriodFlattern
        {
            get
            {
                return riskParams.TradingFreePeriodFlattern;
            }
            set
            {
                riskParams.TradingFreePeriodFlattern = value;
            }
        }

        
        public double DailyLossLimit
        {
            get { return connectionRiskParams.DailyLossLimit; }
            set { connectionRiskParams.DailyLossLimit = value; }
        }
        



        /// <summary>
        /// Picks the entry for type, or the Stock entry when that type has none. If neither exists,
        /// the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        public AccountRiskParams(ConnectionRiskParams connectionRiskParams,InstrumentType type)
        {
            this.connectionRiskParams = connectionRiskParams;
            riskParams = connectionRiskParams.InstrumentRiskParams.ContainsKey(type) ? connectionRiskParams.InstrumentRiskParams[type] : connectionRiskParams.InstrumentRiskParams[InstrumentType.Stock];
        }
    }

    /// <summary>
    /// A dictionary from AccountItem to double, kept in an array with one slot per enum value and
    /// indexed by the numeric value of the key, so AccountItem members must number 0 to count-1.
    /// NaN in a slot means no value: ContainsKey, Keys, Values and CopyTo skip such slots, and the
    /// indexer reads them as 0. Entries cannot be removed one at a time; Clear empties every slot.
    /// </summary>
    public sealed class AccountValues : IDictionary<AccountItem, double>, ICloneable<AccountValues>
    {
        /// <summary>
        /// Computed once for the type; every instance's data array has this length.
        /// </summary>
        private static readonly int count = Enum.GetValues(typeof(AccountItem)).Length;
        private readonly double[] data;

        #region Construction

        public AccountValues()
        {
            data = new double[count];
            for (var i = 0; i < data.Length; ++i)
                data[i] = double.NaN;
        }

        /// <summary>
        /// Starts from all-NaN slots and copies each entry in; a key outside the array range makes
        /// the setter throw IndexOutOfRangeException.
        /// </summary>
        public AccountValues(IDictionary<AccountItem, double> initialItems)
            : this()
        {
            foreach (var key in initialItems.Keys)
                this[key] = initialItems[key];
        }

        /// <summary>
        /// ToArray gives this instance its own array, so later writes to either object do not
        /// affect the other.
        /// </summary>
        public AccountValues(AccountValues other)
        {
            data = other.data.ToArray();
        }

        #endregion

        #region Interface Implementation

        #region IDictionary<AccountItem, double> Members

        public bool Remove(KeyValuePair<AccountItem, double> item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This is the number of AccountItem values, not the number of slots that hold a value.
        /// </summary>
        public int Count => count;

        public bool IsReadOnly => false;

        public bool ContainsKey(AccountItem key)
        {
            var index = (int)key;
            // The range check makes keys outside the enum's range report false instead of
            // throwing.
            return 0 <= index && index < data.Length && !double.IsNaN(data[index]);
        }

        public void Add(AccountItem key, double value)
        {
            this[key] = value;
        }

        public bool Remove(AccountItem key)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// When the key is missing, value is set to 0, the same as the indexer returns, so the bool
        /// is the only way to tell a missing value from a stored 0.
        /// </summary>
        public bool TryGetValue(AccountItem key, out double value)
        {
            var result = ((IDictionary<AccountItem, double>)this).ContainsKey(key);
            value = result ? this[key] : 0;
            return result;
        }

        public double this[AccountItem key]
        {
            // A missing or NaN slot reads as 0. The setter has no range check, and storing NaN
            // makes the key count as absent.
            get => ((IDictionary<AccountItem, double>)this).ContainsKey(key) ? data[(int)key] : 0;
            set => data[(int)key] = value;
        }

        public ICollection<AccountItem> Keys =>
            new List<AccountItem>(Enum.GetValues(typeof(AccountItem)).Cast<AccountItem>()
                .Where(key => ((IDictionary<AccountItem, double>)this).ContainsKey(key)));

        /// <summary>
        /// Holds only the non-NaN values, in enum order, which matches the order of Keys.
        /// </summary>
        public ICollection<double> Values =>
            new List<double>(data.Cast<double>().Where(item => !double.IsNaN(item)));

        #endregion

        #region ICloneable<AccountValues> Members

        /// <summary>
        /// Overwrites every slot, NaN slots included, so keys that are absent in other become
        /// absent here as well.
        /// </summary>
        public void Set(AccountValues other)
        {
            for (var i = 0; i < data.Length; ++i)
                data[i] = other.data[i];
        }

        #endregion

        #region ICollection<KeyValuePair<AccountItem, double>> Members

        public void Add(
            KeyValuePair<AccountItem, double> item)
        {
            data[(int)item.Key] = item.Value;
        }

        public void Clear()
        {
            for (var i = 0; i < data.Length; ++i)
                data[i] = double.NaN;
        }

        public bool Contains(
            KeyValuePair<AccountItem, double> item)
        {
            var index = (int)item.Key;
            return 0 <= index && index < data.Length && !double.IsNaN(data[index]);
        }

        /// <summary>
        /// Writes only the present entries, in enum order, starting at arrayIndex; the caller's
        /// array must have room for all of them.
        /// </summary>
        public void CopyTo(
            KeyValuePair<AccountItem, double>[] array, int arrayIndex)
        {
            var index = 0;
            foreach (var item in Enum.GetValues(typeof(AccountItem))
                .Cast<AccountItem>()
                .Where(key => ((IDictionary<AccountItem, double>)this).ContainsKey(key))
                .Select(key => new KeyValuePair<AccountItem, double>(key, data[(int)key])))
                array[arrayIndex + index++] = item;
        }

        public AccountValues Clone()
        {
            return new AccountValues(this);
        }

        #endregion

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return new AccountValues(this);
        }

        #endregion

        #region IEnumerable<KeyValuePair<AccountItem, double>> Members

        /// <summary>
        /// Unlike Keys and CopyTo, this yields one pair for every slot, including NaN slots, which
        /// carry NaN as their value.
        /// </summary>
        public IEnumerator<KeyValuePair<AccountItem, double>> GetEnumerator()
        {
            return data.Cast<double>()
                .Select((item, index) => new KeyValuePair<AccountItem, double>((AccountItem)index, item))
                .GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return data.Cast<double>()
                .Select((item, index) => new KeyValuePair<AccountItem, double>((AccountItem)index, item))
                .GetEnumerator();
        }

        #endregion

        #endregion
    }
}
