using System;
using System.ComponentModel;
using System.Windows.Forms;

using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Component that raises Tick from the core's timer service rather than from its own Windows
    /// Forms timer.
    /// </summary>
    [System.ComponentModel.DefaultProperty("Interval")]
    [System.ComponentModel.DefaultEvent("Tick")]
    public sealed class AlroniaTimer : System.ComponentModel.Component
    {
        // core of Alronia
        private ICore core;
        // timer-interval
        private Int32 _interval = 100;
        // running?
        private bool _enabled;
        // timer
        private Timer _timer = new Timer();
        // started without a core: the own clock raises Tick too
        private bool _clockRaisesTick;

        public event System.EventHandler Tick;

        /// <summary>
        /// Raised on the starting thread by the timer's own clock every Interval while it runs (between Start and
        /// Stop).
        /// </summary>
        public event System.EventHandler Elapsed;

        public AlroniaTimer()
        {
            _timer.Tick += (sender, e) =>
            {
                Elapsed?.Invoke(this, e);
                if (_clockRaisesTick)
                    OnSystemTimerTick(this, e);
            };
        }

        /// <summary>
        /// Whether Start raises Elapsed at once, before the first Interval has passed.
        /// </summary>
        [DefaultValue(false)]
        public bool Immediate { get; set; }

        /// <summary>
        /// Whether the timer's own clock runs (Start called, Stop not since).
        /// </summary>
        [Browsable(false)]
        public bool IsRunning
        {
            get { return _timer.Enabled; }
        }

        /// <summary>
        /// Whether a tick closes the in-place settings form of the control it serves.
        /// </summary>
        [DefaultValue(false)]
        public bool ClosesInPlaceSettingsForm { get; set; }
        public AlroniaTimer(System.ComponentModel.IContainer container) : this()
        {
            container.Add(this);
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ICore  Core
        {
            get { return core; }
            set { core = value; }
        
        }                
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.DefaultValue(100)]
        public int Interval
        {
            get { return _interval; }
            set { _interval = value; }
        }
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.DefaultValue(false)]
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        [Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.StringConverter))]
        public object Tag { get; set; }
        public void Start()
        {
            // Without a core there is no timer service: the timer's own clock raises Tick (and Elapsed).
            if (this.core == null)
            {
                _clockRaisesTick = true;
                StartClock();
                return;
            }

            Start(this.core);
        }

        public void Start(ICore core)
        {
            // Registers the tick callback with the current interval; changing Interval later does
            // not affect a running registration. The core is kept so Stop and Dispose unregister from it.
            _clockRaisesTick = false;
            this.core = core;
            core.TimerService.StartTicking(_interval,  OnTimerServiceTick);
            StartClock();
        }

        private void StartClock()
        {
            _timer.Interval = Math.Max(1, _interval);
            _timer.Start();
            if (Immediate)
                Elapsed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Stops the local timer and ends the timer service registration, so Tick is no longer
        /// raised.
        /// </summary>
        public void Stop()
        {
            _timer.Stop();
            this.core?.TimerService.StopTicking(OnTimerServiceTick);
        }

        private void OnTimerServiceTick(ITimerService timerService, int interval, Object state)
        {
            OnSystemTimerTick(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {           
            // Unregisters from the core stored in Core or last passed to Start.
            if (_timer != null)
                if (this.core != null)
                    this.core.TimerService.StopTicking(OnTimerServiceTick);

            base.Dispose(disposing);
        }

        private void OnSystemTimerTick(Object sender, EventArgs e)
        {
            // Copies the handler first so a subscriber removed during the check cannot cause a
            // null call.
            EventHandler handler = Tick;
            if (handler != null)
                handler(this, e);
        }
    }
}
