/*
 * Extends the order-request header with an order's pricing and lifetime fields: price, stop price,
 * quantity, type, direction, time in force, good-till date, name and OCO group id. Each override
 * first lets OrderOperationRequestBaseMsg handle its key/value pairs and header through the shared
 * ref index, then appends these nine fields. Quantity and the three enums go on the wire as longs
 * and are cast back on read. Any field added here must be added at the same position in SizeCore,
 * SerializeCore and DeserializeCore.
 */
namespace ValbeZa.ExtDfPattern.Messages {
#region Using directives

using System;

using ValbeZa.Plugins;
using ValbeZa.UserFunctions;



#endregion

/// <summary>
/// Abstract, with no Type of its own; concrete messages such as the submit request derive from it
/// and supply the type byte.
/// </summary>
public abstract class OrderOperationSubmitBaseMsg : OrderOperationRequestBaseMsg {
    #region Data members

    double price;
    double stopPrice;
    int quantity;
    OrderType orderType;
    OrderDirection orderDirection;
    TimeInForce tif;
    DateTime gtd;
    string name;
    string ocoGroupId;

    #endregion

    #region Construction

    protected OrderOperationSubmitBaseMsg() {
    }

    /// <summary>
    /// The datafeed argument is not read here; the OCO group is the order's, if it has one.
    /// </summary>
    protected OrderOperationSubmitBaseMsg(
        ITradingOrder order, IDatafeedOrders datafeed)
        : base(order) {
        // All values are copied from the order at construction, so later changes to the order are
        // not reflected in this message.
        Price = order.Price;
        StopPrice = order.StopPrice;
        Quantity = order.Quantity;
        OrderType = order.Type;
        OrderDirection = order.OrderDirection;
        Tif = order.Tif;
        Gtd = order.Gtd;
        Name = order.Name;
        // An order with no OCO group leaves OCOGroupId null.
        OCOGroupId = order.OCOGroup?.Id.ToString();
    }


    #endregion

    #region OrderOperationRequestBaseMsg implementation

    protected override int SizeCore {
        get {
            // base.SizeCore here is the request header's override, which already includes the
            // key/value part, so this total covers the whole message.
            return base.SizeCore +
                GetSize(this.price) +
                GetSize(this.stopPrice) +
                GetSize((long) this.quantity) +
                GetSize((long) this.orderType) +
                GetSize((long) this.orderDirection) +
                GetSize((long) this.tif) +
                GetSize(this.gtd) +
                GetSize(this.name) +
                GetSize(this.ocoGroupId);
        }
    }

    protected override void SerializeCore(byte[] buffer, ref int startIndex) {

        // The base call writes the key/value pairs and the header and leaves startIndex just after
        // them, where price goes.
        base.SerializeCore(buffer, ref startIndex);

        buffer.Set(ref startIndex, this.price);
        buffer.Set(ref startIndex, this.stopPrice);
        buffer.Set(ref startIndex, (long) this.quantity);
        // An enum is stored as its underlying numeric value widened to long, and read back with a
        // cast.
        buffer.Set(ref startIndex, (long) this.orderType);
        buffer.Set(ref startIndex, (long) this.orderDirection);
        buffer.Set(ref startIndex, (long) this.tif);
        buffer.Set(ref startIndex, this.gtd);
        buffer.Set(ref startIndex, this.name);
        buffer.Set(ref startIndex, this.ocoGroupId);
    }

    protected override void DeserializeCore(byte[] buffer, ref int startIndex) {
        // The base reads the header first, so startIndex points at price when this method
        // continues.
        base.DeserializeCore(buffer, ref startIndex);

        this.price = buffer.GetDouble(ref startIndex);
        this.stopPrice = buffer.GetDouble(ref startIndex);
        this.quantity = (int) buffer.GetLong(ref startIndex);
        // The cast from long does no range check, so a number that matches no named OrderType
        // still becomes an OrderType value.
        this.orderType = (OrderType) buffer.GetLong(ref startIndex);
        this.orderDirection = (OrderDirection) buffer.GetLong(ref startIndex);
        this.tif = (TimeInForce) buffer.GetLong(ref startIndex);
        this.gtd = buffer.GetDateTime(ref startIndex);
        this.name = buffer.GetString(ref startIndex);
        this.ocoGroupId = buffer.GetString(ref startIndex);
    }

    #endregion

    #region Public members

    public double Price { get { return this.price; } set { this.price = value; } }
    public double StopPrice { get { return this.stopPrice; } set { this.stopPrice = value; } }
    public int Quantity { get { return this.quantity; } set { this.quantity = value; } }
    public OrderType OrderType { get { return this.orderType; } set { this.orderType = value; } }
    public OrderDirection OrderDirection { get { return this.orderDirection; } set { this.orderDirection = value; } }
    public TimeInForce Tif { get { return this.tif; } set { this.tif = value; } }
    public DateTime Gtd { get { return this.gtd; } set { this.gtd = value; } }
    public string Name { get { return this.name; } set { this.name = value; } }
    public string OCOGroupId { get { return this.ocoGroupId; } set { this.ocoGroupId = value; } }

    #endregion
    }
}
