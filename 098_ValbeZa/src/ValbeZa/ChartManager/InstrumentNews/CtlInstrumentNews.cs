namespace ValbeZa.ChartManager.InstrumentNews
{
    using System;
    using System.ComponentModel;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using DRASALIA;
    using Plugins;

    using Nevron.Chart;

    /// <summary>
    /// Chart side pad that hosts a browser showing news for the charted instrument.
    /// </summary>
    public class CtlInstrumentNews : AlroniaBaseUserControl, IChartTradingPad
    {
        private IBrowserComponent browser;
        private readonly ICore core;
        private IContainer components;

        public CtlInstrumentNews(ICore core)
        {
            this.core = core;
            this.InitializeComponent();
        }

        protected override void DisposeControl(bool disposing)
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Async void, so an exception after the await is not returned to the caller.
        /// </summary>
        public async void SetParameters(IChart chart, Instrument instrument, TimeFrame tf)
        {
            var type = NevronHelper.t();
            // The browser is created by reflection; a null result means no browser, and the pad
            // then stays empty.
            this.browser = type.GetMethod("h", new[] { typeof(ICore) }).Invoke(null, new object[] { this.core }) as IBrowserComponent;
            if (this.browser == null)
            {
                return;
            }

            this.browser.Dock = DockStyle.Fill;

            this.Controls.Add((Control)this.browser);
            // Index 0 puts the browser in front of the other child controls.
            this.Controls.SetChildIndex((Control)this.browser, 0);

            // The same chart value goes to Enable, SetInstrumentByEa and GetUriByEa, so all three
            // calls must use it.
            var str1 = NevronHelper.x9Z360sRFGO(chart, "ea");
            NevronHelper.x1s4VC0AqXa(this.browser, "Enable", new[] { str1 });
            NevronHelper.x1s4VC0AqXa(this.browser, "SetInstrumentByEa", new object[] { str1, instrument });

            // Awaiting on the UI thread brings the continuation back to it, so the browser is
            // touched on its own thread.
            var url = await (Task<Uri>)NevronHelper.x1s4VC0AqXa(this.browser, "GetUriByEa", new[] { str1 });
            type.GetMethod("d", new[] { type, url.GetType() }).Invoke(null, new object[] { this.browser, url });
        }
    }
}
