using System;
using ValbeZa.Plugins;
using System.Drawing;
using ValbeZa.API;

namespace ValbeZa.ChartManager.ActionBar
{
    /// <summary>
    /// Only the name and state survive binary serialization; the color and chart presence are
    /// marked NonSerialized.
    /// </summary>
    [Serializable()]
    public class ActionIndicatorsItem
    {
        /// <summary>
        /// After deserialization this field is Color.Empty, since serialization skips it.
        /// </summary>
        [NonSerialized()]
        private Color _color;

        /// <summary>
        /// After deserialization this field is false, whatever it was before. Presence on the chart
        /// is not saved with the item.
        /// </summary>
        [NonSerialized()]
        private bool _existsOnChart = false;

        private string _name;
        /// <summary>
        /// TAState is serialized with the item, so it must be a serializable type.
        /// </summary>
        private TAState _state;

        #region Information Properties

        public ActionIndicatorsItem()
        {
        }

        /// <summary>
        /// Name of the indicator
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set { _name = value; }
        }

        /// <summary>
        /// State of the indicator
        /// </summary>
        public TAState State
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// Color of the indicator.
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// Does the indicator exist on the chart?
        /// </summary>
        public bool ExistsOnChart
        {
            get { return _existsOnChart; }
            set { _existsOnChart = value; }
        }

        #endregion

    }
}
