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
        }
        protected override void OnCalculate()
        {
        }
        #endregion

        #region Feld-Einstellungsmöglichkeiten
        #region Period
        [InputParameter]
        [Description("Count of historical Bars")]
        public int Period
        {
            get { return 0; }
            set { }
        }
        #endregion

        #region Smooth
        [InputParameter]
        [Description("Smoothing bars")]
        public int Smooth
        {
            get { return 0; }
            set { }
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
