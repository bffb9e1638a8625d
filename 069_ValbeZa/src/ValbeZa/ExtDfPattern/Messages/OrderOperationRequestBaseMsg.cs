/*
 * Turns a trading order's identifying fields into a binary message and reads them back, as a
 * header that order-request messages share. Writing and reading each start with the key/value part
 * of KeyValueCollectionMsg, then handle six fields in a fixed order through a shared index passed
 * by ref, and SizeCore adds up the same fields. The sealed overrides forward to protected ref
 * overloads so that derived messages can keep writing or reading from where this header stops.
 * SizeCore, SerializeCore and DeserializeCore must list the same fields in the same order, or
 * sizes and offsets no longer line up.
 */
namespace ValbeZa.ExtDfPattern.Messages {
#region Using directives


using ValbeZa.Plugins;
using ValbeZa.UserFunctions;

#endregion

    /// <summary>
    /// Common header of order operation requests: the key/value pairs of its base (the bridge reads
    /// the broker's own order fields there), then symbol, order id, order number, account, datafeed
    /// data and tag, in that order on the wire.
    /// </summary>
    public abstract class OrderOperationRequestBaseMsg : KeyValueCollectionMsg {
    #region Data members

    string symbol;
    int orderId;
    string orderNumber;
    string account;
    string datafeedData;
    string tag;

    #endregion

    #region Construction

    protected OrderOperationRequestBaseMsg() {
    }

    /// <summary>
    /// Symbol and account are taken from the order's instrument and account.
    /// </summary>
    protected OrderOperationRequestBaseMsg(ITradingOrder order) {
        // Instrument is dereferenced directly, while Account below goes through ?. so an order
        // without an account gives a null Account.
        Symbol = order.Instrument.Symbol;
        OrderId = order.Id;
        OrderNumber = order.OrderNumber;
        Account = order.Account?.Name;
        DatafeedData = order.DatafeedData;
        // The as cast turns a Tag that is not a string into null rather than throwing.
        Tag = order.Tag as string;
    }

    #endregion

    #region KeyValueCollectionMsg implementation

    protected override int SizeCore {
        get {
            // orderId is sized as a long because it is written as one, so its width on the wire
            // matches SerializeCore.
            return base.SizeCore +
                this.symbol.GetSize() +
                GetSize((long) this.orderId) +
                GetSize(this.orderNumber) +
                GetSize(this.account) +
                GetSize(this.datafeedData) +
                GetSize(this.tag);
        }
    }

    protected sealed override void SerializeCore(byte[] buffer, int startIndex) {
        // startIndex is a by-value parameter here, so the advance made by the ref overload stays
        // inside this call.
        SerializeCore(buffer, ref startIndex);
        }

    protected virtual void SerializeCore(byte[] buffer, ref int startIndex) {
        // The base writer takes its index by value and does not report how far it went, so the
        // index is advanced by hand on the next line.
        base.SerializeCore(buffer, startIndex);
        // base.SizeCore is a non-virtual call to KeyValueCollectionMsg, so it gives only the
        // key/value part's size even when a subclass overrides SizeCore.
        startIndex += base.SizeCore;
        buffer.Set(ref startIndex, this.symbol);
        buffer.Set(ref startIndex, (long) this.orderId);
        buffer.Set(ref startIndex, this.orderNumber);
        buffer.Set(ref startIndex, this.account);
        buffer.Set(ref startIndex, this.datafeedData);
        buffer.Set(ref startIndex, this.tag);
        }

    protected sealed override void DeserializeCore(byte[] buffer, int startIndex, int size) {
        // The size argument is dropped; the fixed list of fields, not the payload size, decides
        // where reading ends.
        DeserializeCore(buffer, ref startIndex);
        }

    protected virtual void DeserializeCore(byte[] buffer, ref int startIndex) {
        base.DeserializeCore(buffer, startIndex, 0);
        // This skip comes after the base has read its pairs, so it uses the size of the contents
        // just read.
        startIndex += base.SizeCore;
        this.symbol = buffer.GetString(ref startIndex);
        // The value is written as a long and narrowed back to int here, mirroring the widening in
        // SerializeCore.
        this.orderId = (int) buffer.GetLong(ref startIndex);
        this.orderNumber = buffer.GetString(ref startIndex);
        this.account = buffer.GetString(ref startIndex);
        this.datafeedData = buffer.GetString(ref startIndex);
        this.tag = buffer.GetString(ref startIndex);
        }

    #endregion

    #region Public members

    public string Symbol { get { return this.symbol; } set { this.symbol = value; } }
    public int OrderId { get { return this.orderId; } set { this.orderId = value; } }
    public string OrderNumber { get { return this.orderNumber; } set { this.orderNumber = value; } }
    public string Account { get { return this.account; } set { this.account = value; } }
    public string DatafeedData { get { return this.datafeedData; } set { this.datafeedData = value; } }
    public string Tag { get { return this.tag; } set { this.tag = value; } }

    #endregion
    }
}
