using System;
using System.Runtime.Serialization;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Represents an error with an order
    /// </summary>
    [Serializable]
    public class OrderException : ApplicationException
    {
        /// <summary>
        /// Readonly and not written to serialization info, so the order is set only through the
        /// constructors.
        /// </summary>
        private readonly ITradingOrder _order;
        /// <summary>
        /// Gets the order.
        /// </summary>
        /// <value>The order.</value>
        public ITradingOrder Order { get { return _order; } }
        /// <summary>
        /// Initializes a new instance of the <see cref="OrderException"/> class.
        /// </summary>
        /// <param name="order">The order.</param>
        public OrderException(ITradingOrder order)
        {
            _order = order;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderException"/> class.
        /// </summary>
        /// <param name="order">The order.</param>
        /// <param name="message">The message.</param>
        public OrderException(ITradingOrder order, string message) : base(message)
        {
            _order = order;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderException"/> class.
        /// </summary>
        /// <param name="order">The order.</param>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public OrderException(ITradingOrder order, string message, Exception innerException) : base(message, innerException)
        {
            _order = order;
        }
    }

    /// <summary>
    /// Represents an error of order type, which is not supported by broker
    /// </summary>
    public class OrderTypeNotSupportedException : OrderException
    {
        public OrderTypeNotSupportedException(ITradingOrder order, string message)
            : base(order, message)
        {
        }
    }

    /// <summary> 
    /// Represents an <see cref="Order4Place"/> related exception 
    /// </summary> 
    [Serializable]
    public class Order4PlaceException : ApplicationException
    {
        /// <summary>
        /// Set only by the constructors; the serialization constructor leaves it null.
        /// </summary>
        private readonly Order4Place _order4place;

        /// <summary> 
        /// Gets the order that caused this exception 
        /// </summary> 
        public Order4Place Order4Place
        {
            get { return _order4place; }
        }
        // Constructors: 

        /// <summary> 
        /// Constructs a new instance of this class with the specified order 
        /// </summary> 
        /// <param name="order">Order that causes this exception</param> 
        public Order4PlaceException(Order4Place order)
        {
            // The order is stored without a null check, so Order4Place can return null.
            _order4place = order;
        }

        /// <summary> 
        /// Constructs a new instance of this class with the specified order and exception 
        /// message 
        /// </summary> 
        /// <param name="order">Order that causes this exception</param>
        /// <param name="message">Message describing this exception</param> 
        public Order4PlaceException(Order4Place order, string message)
            : base(message)
        {
            _order4place = order;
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
        protected Order4PlaceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
