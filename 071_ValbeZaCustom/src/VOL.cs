using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Helper;

/// <description>
/// Indicator volume
/// </description>
/// 

#region ValbeZa Automatically Generated Code. DO NOT CHANGE!
namespace ValbeZa.Custom
{
    /// <summary>
    /// This is the volume for the shares, futures, ETFs etc. traded within a
    /// certain time period.
    /// </summary>
    [Description("This is the volume for the shares, futures, ETFs etc. traded within a certain time period.")]
    public class VOL : Indicator
    {
        /// <summary>
        /// VOL has no settings, range overrides or filter group, so it relies on the base indicator
        /// defaults for all of them.
        /// </summary>
        public VOL() : base()
        {
        }

        protected override void OnInit()
        {
            IsOverlay = false;
            Add(new OutputDescriptor(new System.Drawing.Pen(System.Drawing.Color.Blue, 2), OutputSerieDrawStyle.Bar, "VOL"));
        }

        protected override void OnCalculate()
        {
            OutSeries.Set(Volume[0]);
        }
   }
}
#endregion
