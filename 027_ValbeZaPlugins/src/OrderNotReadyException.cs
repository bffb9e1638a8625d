using System;
using System.Runtime.Serialization;


namespace ValbeZa.Plugins
{
    /// <summary> 
    /// Represents a <see cref="TradingOrderState"/> related exception 
    /// </summary> 
    [Serializable]
    public class OrderNotReadyException : ApplicationException
    {
        /// <summary>
        /// Null when built through a constructor that takes no order, or when deserialized.
        /// </summary>
        private readonly ITradingOrder _tradingOrder;

        /// <summary> 
        /// Gets the TradingOrderState that caused this exception 
        /// </summary> 
        public ITradingOrder Order
        {
            get { return _tradingOrder; }
        }
        // Constructors: 

        /// <summary> 
        /// Constructs a new instance of this class 
        /// </summary> 
        public OrderNotReadyException() { }

        /// <summary> 
        /// Constructs a new instance of this class with the specified TradingOrderState 
        /// </summary> 
        /// <param name="order">TradingOrderState that causes this exception</param> 
        public OrderNotReadyException(ITradingOrder order)
        {
            // No message is given here, so the base Exception supplies its default message.
            _tradingOrder = order;
        }

        /// <summary> 
        /// Constructs a new instance of this class with the specified exception message 
        /// </summary> 
        /// <param name="message">Message describing this exception</param> 
        public OrderNotReadyException(string message)
            : base(message)
        { }

        /// <summary> 
        /// Constructs a new instance of this class with the specified TradingOrderState and exception 
        /// message 
        /// </summary> 
        /// <param name="order">TradingOrderState that causes this exception</param>
        /// <param name="message">Message describing this exception</param> 
        public OrderNotReadyException(ITradingOrder order, string message)
            : base(message)
        {
            _tradingOrder = order;
        }

        /// <summary> 
        /// Constructs a new instance of this class with a specified error message and 
        /// exception that caused this exception 
        /// </summary> 
        /// <param name="message">Message describing this exception</param> 
        /// <param name="inner">Exception that causes this exception</param> 
        public OrderNotReadyException(string message, Exception inner) :
            base(message, inner)
        { }

        /// <summary> 
        /// Constructs a new instance of this class with the specified TradingOrderState and 
        /// exception message 
        /// </summary> 
        /// <param name="order">TradingOrderState that causes this exception</param> 
        /// <param name="message">Message describing this exception</param> 
        /// <param name="inner">Exception that causes this exception</param> 
        public OrderNotReadyException(ITradingOrder order, string message, Exception inner)
            : base(message, inner)
        {
            _tradingOrder = order;
        }

        /// <summary>
        /// Constructs a new instance of this class with serialized data
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo" /> that holds the serialized
        /// object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext" /> that contains
        /// contextual information about the source or destination.</param>
        /// <exception cref="ArgumentNullException">
        ///			The <paramref name="info"/> parameter is null.
        /// </exception>
        /// <exception cref="SerializationException">
        /// 		An exception occurred while deserializing the object data.
        /// </exception>
        protected OrderNotReadyException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
