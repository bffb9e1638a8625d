/*
 * Pairs a chart form identifier with a left and top integer position, all set by the constructor.
 */
namespace ValbeZa.Plugins
{
    public class OrderEscortCoordinates
    {
        public string chartFormId;
        public int left;
        public int top;

        public OrderEscortCoordinates(string chartFormId, int left, int top)
        {
            this.chartFormId = chartFormId;
            this.left = left;
            this.top = top;
        }

        /// <summary>
        /// Only the identifier lacks a property setter.
        /// </summary>
        public string ChartFormId => chartFormId;

        public int Left { get => left; set => left = value; }

        public int Top { get => top; set => top = value; }
    }
}
