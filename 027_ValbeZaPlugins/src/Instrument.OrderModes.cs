namespace ValbeZa.Plugins
{
    public partial class Instrument
    {
        /// <summary>
        /// The side of a chart order.
        /// </summary>
        public enum OrderMode
        {
            Long,
            Short
        }

        /// <summary>
        /// The side of a chart alert.
        /// </summary>
        public enum AlertMode
        {
            Buy,
            Sell
        }
    }
}
