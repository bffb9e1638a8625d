using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    /// <summary>
    /// A combo box of the chart time frames of the running core's preferences.
    /// </summary>
    public class AlroniaComboBox4TimeFrames : AlroniaComboBox
    {
        public AlroniaComboBox4TimeFrames()
        {
            var timeFrames = Core.Instance?.PreferenceManager?.ChartTimeFrames;
            if (timeFrames != null)
                Items.AddRange(timeFrames.Cast<object>().ToArray());
        }
    }
}
