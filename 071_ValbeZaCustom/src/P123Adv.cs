using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// P123Adv - the second version of P1_23, taking the trend size and the data series to
    /// return as P123 does.
    /// </summary>
    [Description("P123Adv - This second version of P1_23 just slightly diverges from the original one.")]
    public class P123Adv : Indicator
    {
        /// <summary>
        /// Binary flags of the data series the indicator fills, as for P123.
        /// </summary>
        [Flags]
        public enum NecessaryDataSeries
        {
            TrendDirection = 1,
            IsTrendValid = 2,
            LastPoint = 4,
            LastPointPrice = 8,
            LastPointDateTime = 16,
            P1Price = 32,
            P1DateTime = 64,
            P2Price = 128,
            P2DateTime = 256,
            PriorP2Price = 512,
            PriorP2DateTime = 1024,
            TempP3Price = 2048,
            TempP3DateTime = 4096,
            ValidP3Price = 8192,
            ValidP3DateTime = 16384,
            IsP21 = 32768
        }

        [InputParameter]
        [Description("TrendSize, 0=biggest trend, 3=smallest trend)")]
        public int TrendSize { get; set; }

        [Browsable(false)]
        [XmlIgnore]
        public NecessaryDataSeries DataSeries4Return { get; set; }
    }
}
