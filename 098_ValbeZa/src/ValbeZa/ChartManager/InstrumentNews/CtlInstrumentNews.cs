namespace ValbeZa.ChartManager.InstrumentNews
{
    using System;
    using System.ComponentModel;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using DRASALIA;
    using Plugins;
    using ValbeZa.Controls;

    using Nevron.Chart;

    /// <summary>
    /// Chart side pad that hosts a browser showing news for the charted instrument.
    /// </summary>
    public class CtlInstrumentNews : AlroniaBaseUserControl, IChartTradingPad
    {
        private IBrowserComponent browser;
        private readonly ICore core;
        private IContainer components;
        private CtlNews news;
        private Instrument instrument;

        public CtlInstrumentNews(ICore core)
        {
            this.core = core;
            this.InitializeComponent();
        }

        protected override void DisposeControl(bool disposing)
        {
            this.browser?.Dispose();
            base.DisposeControl(disposing);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The pad's child under the browser: the instrument's news from the core's news manager (056's news list).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.news = new CtlNews(this.core);
            this.SuspendLayout();
            this.news.Dock = DockStyle.Fill;
            this.news.Name = "news";
            this.news.HandleCreated += this.OnNewsHandleCreated;
            this.Controls.Add(this.news);
            this.Name = nameof(CtlInstrumentNews);
            this.Size = new System.Drawing.Size(300, 400);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The news list shows what it gets through its own window handle: it lists the instrument once it has one.
        /// </summary>
        private void OnNewsHandleCreated(object sender, EventArgs e)
        {
            this.news.Instrument = this.instrument;
        }

        /// <summary>
        /// Async void, so an exception after the await is not returned to the caller.
        /// </summary>
        public async void SetParameters(IChart chart, Instrument instrument, TimeFrame tf)
        {
            this.instrument = instrument;
            if (this.news.IsHandleCreated)
            {
                this.news.Instrument = instrument;
            }

            var type = NevronHelper.t();
            // The browser is created by reflection; a null result means no browser, and the pad
            // then shows only its news list.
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
            var str1 = NevronHelper.GetMemberValue(chart, "ea");
            NevronHelper.InvokeMethod(this.browser, "Enable", new[] { str1 });
            NevronHelper.InvokeMethod(this.browser, "SetInstrumentByEa", new object[] { str1, instrument });

            // Awaiting on the UI thread brings the continuation back to it, so the browser is
            // touched on its own thread.
            var url = await (Task<Uri>)NevronHelper.InvokeMethod(this.browser, "GetUriByEa", new[] { str1 });
            type.GetMethod("d", new[] { type, url.GetType() }).Invoke(null, new object[] { this.browser, url });
        }
    }
}
