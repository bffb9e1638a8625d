/*
 * Holds one fill of a trading order (price, quantity, commission, time and a datafeed message) and
 * serializes it as XML attributes. The linked order object is not serialized; only the separately
 * stored XmlOrderId is. Equality and hashing depend on Id alone, and the copy constructor relies
 * on Copy.
 */
using ValbeZa.Plugins;
using System;
using System.Xml.Serialization;

namespace ValbeZa.Helper.TradingManager
{
    /// <summary>
    /// Represents a execution of an trading order. You can buy/sell securities using <see cref="ITradingManager"/>. A <see cref="ITradingOrder"/> is used send orders to the
    /// broker. Each filled order is represented by an or more executions. 
    /// </summary>
    public sealed class Execution : ITradingExecution 
    {
        #region Properties

        [XmlIgnore]
        public Int32 Id { get; set; }

        /// <summary>
        /// The XML attribute "Id" reads and writes Id, since Id itself is ignored by the
        /// serializer.
        /// </summary>
        [XmlAttribute("Id")]
        public Int32 XmlId { get => Id; set => Id = value; }

        [XmlAttribute]
        public DateTime LastChange { get; set; }

        [XmlIgnore]
        public ITradingOrder Order { get; set; }

        /// <summary>
        /// Nothing here derives this from Order, so it can differ from Order.Id.
        /// </summary>
        [XmlAttribute("OrderId")]
        public Int32 XmlOrderId { get; set; }

        [XmlAttribute]
        public Double Price { get; set; }

        [XmlAttribute]
        public Int32 Quantity { get; set; }

        [XmlAttribute]
        public Double Commission { get; set; }

        [XmlAttribute]
        public string DatafeedMessage { get; set; }

        #endregion

        #region Constructors

        public Execution()
        {

        }

        public Execution(Execution execution)
        {
            Copy(execution, this);
        }

        #endregion

        public override int GetHashCode()
        {
            // Matches Equals: executions with the same Id hash alike, whatever their other values.
            return Id;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Execution;
            return other != null && other.Id == Id;
        }

        public static void Copy(Execution from, Execution to)
        {
            to.Id = from.Id;
            to.LastChange = from.LastChange;
            // Only the reference is copied, so both executions share one order object.
            to.Order = from.Order;
            to.XmlOrderId = from.XmlOrderId;
            to.Price = from.Price;
            to.Quantity = from.Quantity;
            to.Commission = from.Commission;
            to.DatafeedMessage = from.DatafeedMessage;
        }

        public override string ToString()
        {
            return "Execution: ID=" + Id + "; order=" + (Order != null ? Order.Id : XmlOrderId) + "; quantity=" + Quantity + "; price=" + Price;
        }
    }
}
