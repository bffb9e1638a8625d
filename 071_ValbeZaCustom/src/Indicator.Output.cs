using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// A text output: indicators that show a message rather than a series (AvailablePositionSize).
    /// </summary>
    public abstract partial class Indicator
    {
        private const string OutputTag = "IndicatorOutput";

        private string _output;

        /// <summary>
        /// The current bar's value of the first output; with no output added there is none to set.
        /// </summary>
        [Browsable(false), XmlIgnore]
        public double Value
        {
            get { return OutSeries != null && OutSeries.Count > 0 ? OutSeries[0] : 0; }
            set { if (OutSeries != null && OutSeries.Count > 0) OutSeries.Set(value); }
        }

        /// <summary>
        /// Why the indicator's parameters or data give no result.
        /// </summary>
        [Browsable(false), XmlIgnore]
        public string ParameterValidationMessage { get; protected set; }

        /// <summary>
        /// The indicator's text, shown at the chart's top left.
        /// </summary>
        [Browsable(false), XmlIgnore]
        public string Output
        {
            get { return _output; }
            protected set
            {
                _output = value;
                if (Chart != null)
                    AddChartTextFixed(OutputTag, value ?? string.Empty, TextPosition.TopLeft, Color.Black, new Font(FontFamily.GenericSansSerif, 9), Color.Empty, Color.Empty);
            }
        }

        /// <summary>
        /// Whether the indicator stands on a chart that its changes repaint.
        /// </summary>
        protected bool OnGuiUpdateEnabled => Chart != null;

        protected void OnRender()
        {
            Chart?.Refresh();
        }

        /// <summary>
        /// Runs the action on the GUI's thread when there is a GUI and the caller is off its thread.
        /// </summary>
        protected void InvokeOnGui(Action action)
        {
            var gui = Core?.GuiManager;
            if (gui != null && gui.InvokeRequired)
                gui.BeginInvoke(action);
            else
                action();
        }
    }
}
