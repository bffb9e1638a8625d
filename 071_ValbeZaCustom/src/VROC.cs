using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.Helper;

/// <summary>
/// The Volume Rate of Change (VROC) is identical to the ROC indicator, with the primary difference being that instead of price data, the volume data (VOL) is used. In addition, a smoothing component is applied.
/// </summary>
namespace ValbeZa.Custom
{
    [Description("The Volume Rate of Change (VROC) is identical to the ROC indicator, with the primary difference being that instead of price data, the volume data (VOL) is used. In addition, a smoothing component is applied. ")]
    public class VROC : Indicator
    {
        #region Variables
        /// <summary>
        /// Smooth is the number of bars averaged after the rate of change is taken; Period is how
        /// many bars back the volume is compared.
        /// </summary>
        private int smooth;
        private int period;
        private DataSeries vROC;
        #endregion
        //Constructor
        public VROC()
        {
        }

        #region Event Handlers
        protected override void OnInit()
        {
            IsOverlay = false;
            vROC = new DataSeries(this);
            Add(new OutputDescriptor(System.Drawing.Color.Blue, "VROC"));
        }
        protected override void OnCalculate()
        {
            // The volume's change against Period bars back, in percent, averaged over the last Smooth bars.
            if (period <= 0 || smooth <= 0 || ProcessingBarIndex < period)
                return;
            vROC.Set(Volume[period] == 0 ? 0 : 100 * (Volume[0] - Volume[period]) / Volume[period]);
            double sum = 0;
            int count = System.Math.Min(smooth, ProcessingBarIndex - period + 1);
            for (int barsAgo = 0; barsAgo < count; barsAgo++)
                sum += vROC[barsAgo];
            OutSeries.Set(sum / count);
        }
        #endregion

        #region Feld-Einstellungsmöglichkeiten
        #region Period
        [InputParameter]
        [Description("Count of historical Bars")]
        public int Period
        {
            get { return period; }
            set { period = value; }
        }
        #endregion

        #region Smooth
        [InputParameter]
        [Description("Smoothing bars")]
        public int Smooth
        {
            get { return smooth; }
            set { smooth = value; }
        }
        #endregion
        #endregion

        #region Properties
        #region MiddleRange
        /// <summary>
        /// Hidden from the grid and left out of XML, because it has only a getter and nothing can
        /// be restored into it.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public override double MiddleRange
        {
            get { return 0; }
        }
        #endregion
        #endregion

        /// <summary>
        /// Condition property
        /// </summary>
        #region ConditionFilter
        public override ValbeZa.API.ConditionsFilter ConditionFilter
        {
            get { return ConditionsFilter.Top; }
        }
        #endregion
    }
}
