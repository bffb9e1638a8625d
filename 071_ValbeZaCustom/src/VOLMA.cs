using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Helper;

/// <description>
/// Indicator Volume Moving Average
/// </description>
/// 

#region ValbeZa Automatically Generated Code. DO NOT CHANGE!
namespace ValbeZa.Custom
{
    /// <summary>
    /// The Volume Moving Average is calculated by applying an exponential moving
    /// average to the respective volume of each individual period, i.e. their EMA
    /// (volume).
    /// </summary>
    [Description("The Volume Moving Average is calculated by applying an exponential moving average to the respective volume of"+
                " each individual period, i.e. their EMA (volume).")]
    public class VOLMA : Indicator
    {
        /// <summary>
        /// Only Period is configurable here. There are no range or filter overrides, so the base
        /// defaults apply.
        /// </summary>
        public VOLMA()
            : base()
        {
        }

        protected override void OnInit()
        {
            IsOverlay = false;
            Add(new OutputDescriptor(System.Drawing.Color.Blue, "VOLMA"));
        }

        protected override void OnCalculate()
        {
            OutSeries.Set(EMA(Volume, _Period)[0]);
        }

        #region Properties

        /// <summary>
        /// Sets the EMA length over volume. It is not validated, so zero or negative values are
        /// stored as given.
        /// </summary>
        [InputParameter]
        [Description("Count of historical Bars")]
        public int Period
        {
            get { return _Period; }
            set { _Period = value; }
        }
        private int _Period;

        #endregion
    }
}
#endregion
