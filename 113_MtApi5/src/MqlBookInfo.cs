namespace MtApi5
{
    /// <summary>
    /// One order-book entry.
    /// </summary>
    public class MqlBookInfo
    {
        #region Fields
        private ENUM_BOOK_TYPE _type;
        private double _price;
        private long _volume;
        private double _volume_real;

        #endregion Fields

        /// <summary>
        /// This constructor leaves volume_real at 0. Set it separately when the fractional volume
        /// is needed.
        /// </summary>
        public MqlBookInfo(ENUM_BOOK_TYPE type, double price, long volume)
        {
            this._type = type;
            this._price = price;
            this._volume = volume;
        }

        /// <summary>
        /// Lets a serializer or caller create an empty entry and fill it through the setters.
        /// </summary>
        public MqlBookInfo()
        {
        }

        #region Properties

        /// <summary>
        /// Order type from the ENUM_BOOK_TYPE enumeration.
        /// </summary>
        public ENUM_BOOK_TYPE type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Price.
        /// </summary>
        public double price
        {
            get { return _price; }
            set { _price = value; }
        }

        /// <summary>
        /// Volume.
        /// </summary>
        public long volume
        {
            get { return _volume; }
            set { _volume = value; }
        }

        /// <summary>
        /// Volume with more of accuracy.
        /// </summary>
        public double volume_real
        {
            get { return _volume_real; }
            set { _volume_real = value; }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Returns the string with the structure description.
        /// </summary>
        /// <returns>The structure description.</returns>
        public override string ToString()
        {
            // The doubles are formatted with the current culture, so on some locales the text
            // reads "Price: 1,2345" instead of "Price: 1.2345".
            return "Type: " + type + "; Price: " + price + "; Volume: " + volume +
                "; Volume Real: " + volume_real;
        }
        #endregion //Public methods


    }
}
