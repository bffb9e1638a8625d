/*
 * Carries the state of orders restored by the datafeed, either one order per message or a batch of
 * orders in one message. RecoveredOrderMsg writes its seventeen fields in a fixed order and
 * exposes that writer, its reader and its size internally. RecoveredOrdersMsg uses them to put its
 * records back to back with no count or separator. Because nothing marks where the records end,
 * its reader relies on the payload size it is given, and the field order in SizeCore,
 * SerializeFields and DeserializeFields has to stay identical.
 */
namespace ValbeZa.ExtDfPattern.Messages {

#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;

using ValbeZa.Plugins;
using ValbeZa.UserFunctions;

#endregion


/// <summary>
/// Holds one recovered order; it is a message of its own, and it is also the record type inside
/// RecoveredOrdersMsg.
/// </summary>
public class RecoveredOrderMsg : MessageBase {

    #region Data members

    string orderNumber;
    string symbol;
    DateTime lastChange;
    double price;
    TimeInForce timeInForce;
    int quantity;
    double stopPrice;
    OrderType orderType;
    OrderMode mode;
    OrderDirection orderDirection;
    OrderState state;
    int filledQuantity;
    DateTime gtd;
    string datafeedData;
    string datafeedMessage;
    string account;
    double commission;

    #endregion

    #region MessageBase implementation

    /// <summary>
    /// Значение для обозначения сообщения данного типа при сериализации.
    /// </summary>
    /// <remarks>
    /// Значение должно быть уникальным в рамках плагина биржевых данных.
    /// </remarks>
    public override byte Type { get { return 26; } }

    /// <summary>
    /// This is the sum of all seventeen field sizes with nothing added, so a record takes exactly
    /// this many bytes inside the list message.
    /// </summary>
    protected override int SizeCore {
        get {
            return this.orderNumber.GetSize() +
                this.symbol.GetSize() +
                this.lastChange.GetSize() +
                GetSize(this.price) +
                GetSize((long) this.timeInForce) +
                GetSize((long) this.quantity) +
                GetSize(this.stopPrice) +
                GetSize((long) this.orderType) +
                GetSize((long) this.mode) +
                GetSize((long) this.orderDirection) +
                GetSize((long) this.state) +
                GetSize((long) this.filledQuantity) +
                GetSize(this.gtd) +
                GetSize(this.datafeedData) +
                GetSize(this.datafeedMessage) +
                GetSize(this.account) +
                GetSize(this.commission);
        }
    }

    /// <summary>
    /// Makes the protected size available to RecoveredOrdersMsg, which adds it up record by record.
    /// </summary>
    internal int FieldsSize { get { return SizeCore; } }

    /// <summary>
    /// startIndex is a local copy here, so the advance made by SerializeFields is only needed when
    /// records are written back to back.
    /// </summary>
    protected override void SerializeCore(byte[] buffer, int startIndex) {
        SerializeFields(buffer, ref startIndex);
    }

    /// <summary>
    /// Taking the index by ref lets each caller carry on after this record; the field order must
    /// match DeserializeFields and SizeCore.
    /// </summary>
    internal void SerializeFields(byte[] buffer, ref int startIndex) {
        buffer.Set(ref startIndex, this.orderNumber);
        buffer.Set(ref startIndex, this.symbol);
        buffer.Set(ref startIndex, this.lastChange);
        buffer.Set(ref startIndex, this.price);
        // Time in force comes between price and quantity here, which is not the order used by the
        // submit messages, so the two layouts cannot be mixed.
        buffer.Set(ref startIndex, (long) this.timeInForce);
        buffer.Set(ref startIndex, (long) this.quantity);
        buffer.Set(ref startIndex, this.stopPrice);
        buffer.Set(ref startIndex, (long) this.orderType);
        buffer.Set(ref startIndex, (long) this.mode);
        buffer.Set(ref startIndex, (long) this.orderDirection);
        buffer.Set(ref startIndex, (long) this.state);
        buffer.Set(ref startIndex, (long) this.filledQuantity);
        buffer.Set(ref startIndex, this.gtd);
        buffer.Set(ref startIndex, this.datafeedData);
        buffer.Set(ref startIndex, this.datafeedMessage);
        buffer.Set(ref startIndex, this.account);
        buffer.Set(ref startIndex, this.commission);
    }

    /// <summary>
    /// The size is ignored, because one record always has exactly these seventeen fields.
    /// </summary>
    protected override void DeserializeCore(byte[] buffer, int startIndex, int size) {
        DeserializeFields(buffer, ref startIndex);
    }

    /// <summary>
    /// This reads the same sequence as SerializeFields; enum values are cast from long without a
    /// range check.
    /// </summary>
    internal void DeserializeFields(byte[] buffer, ref int startIndex) {
        this.orderNumber = buffer.GetString(ref startIndex);
        this.symbol = buffer.GetString(ref startIndex);
        this.lastChange = buffer.GetDateTime(ref startIndex);
        this.price = buffer.GetDouble(ref startIndex);
        this.timeInForce = (TimeInForce) buffer.GetLong(ref startIndex);
        this.quantity = (int) buffer.GetLong(ref startIndex);
        this.stopPrice = buffer.GetDouble(ref startIndex);
        this.orderType = (OrderType) buffer.GetLong(ref startIndex);
        this.mode = (OrderMode) buffer.GetLong(ref startIndex);
        this.orderDirection = (OrderDirection) buffer.GetLong(ref startIndex);
        this.state = (OrderState) buffer.GetLong(ref startIndex);
        this.filledQuantity = (int) buffer.GetLong(ref startIndex);
        this.gtd = buffer.GetDateTime(ref startIndex);
        this.datafeedData = buffer.GetString(ref startIndex);
        this.datafeedMessage = buffer.GetString(ref startIndex);
        this.account = buffer.GetString(ref startIndex);
        this.commission = buffer.GetDouble(ref startIndex);
    }

    #endregion

    #region Properties

    public string OrderNumber { get { return this.orderNumber; } set { this.orderNumber = value; } }
    public string Symbol { get { return this.symbol;} set { this.symbol = value; } }
    public DateTime LastChange { get { return this.lastChange; } set { this.lastChange = value; } }
    public double Price { get { return this.price; } set { this.price = value; } }
    public TimeInForce Tif { get { return this.timeInForce; } set { this.timeInForce = value; } }
    public int Quantity { get { return this.quantity; } set { this.quantity = value; } }
    public double StopPrice { get { return this.stopPrice; } set { this.stopPrice = value; } }
    public OrderType OrderType { get { return this.orderType; } set { this.orderType = value; } }
    public OrderMode Mode { get { return this.mode; } set { this.mode = value; } }
    public OrderDirection OrderDirection { get { return this.orderDirection; } set { this.orderDirection = value; } }
    public OrderState State { get { return this.state; } set { this.state = value; } }
    public int FilledQuantity { get { return this.filledQuantity; } set { this.filledQuantity = value; } }
    public DateTime Gtd { get { return this.gtd; } set { this.gtd = value; } }
    public string DatafeedData { get { return this.datafeedData; } set { this.datafeedData = value; } }
    public string DatafeedMessage { get { return this.datafeedMessage; } set { this.datafeedMessage = value; } }
    public string Account { get { return this.account; } set { this.account = value; } }
    public double Commission { get { return this.commission; } set { this.commission = value; } }

    #endregion
    }



    /// <summary>
    /// Lists the orders that were restored by the datafeed.
    /// </summary>
    /// <remarks>
    /// Is used for restoring orders submitted by ValbeZa client after a broken connection.
    /// </remarks>
    public class RecoveredOrdersMsg : MessageBase {

        #region MessageBase Members

        /// <summary>
        /// Gets a value specifying the message type.
        /// </summary>
        /// <remarks>
        /// The value must be unique within a particular datafeed implementation.
        /// </remarks>
        public override byte Type { get { return 27; } }

        /// <summary>
        /// An empty list gives zero, and no count prefix is added, so the size is only the records
        /// themselves.
        /// </summary>
        protected override int SizeCore {
            get { 
                return this.orders.Sum(x => x.FieldsSize); 
            }
        }

        /// <summary>
        /// The shared ref index makes each record start where the previous one ended; with two
        /// records of 80 and 95 bytes starting at 10, the second starts at 90 and ends at 185,
        /// matching SizeCore's 175.
        /// </summary>
        protected override void SerializeCore(byte[] buffer, int startIndex) {
            foreach(var order in this.orders)
                order.SerializeFields(buffer, ref startIndex);
        }

        /// <summary>
        /// Reads orders until the declared payload size is used up; zero size yields an empty list.
        /// If a record's fields overrun the size, the loop still stops after that record. The list
        /// is emptied first, as the registry reuses one message of each type.
        /// </summary>
        protected override void DeserializeCore(byte[] buffer, int startIndex, int size) {
            this.orders.Clear();
            // With startIndex 10 and size 175, endIndex is 185; after records of 80 and 95 bytes
            // the index reaches 185 and the loop ends.
            int endIndex = startIndex + size;
            while(startIndex < endIndex) {
                // A new record is made for each pass, so the list never holds the same object
                // twice.
                var order = new RecoveredOrderMsg();
                order.DeserializeFields(buffer, ref startIndex);
                this.orders.Add(order);
            }
        }

        #endregion


        /// <summary>
        /// Filled by DeserializeCore, which empties it first.
        /// </summary>
        readonly List<RecoveredOrderMsg> orders = new List<RecoveredOrderMsg>();
        /// <summary>
        /// This returns the live list, so callers that add to it change what SerializeCore writes,
        /// and the next deserialization also clears any list a caller is holding.
        /// </summary>
        public List<RecoveredOrderMsg> Orders { get { return this.orders; } }

        }
}
