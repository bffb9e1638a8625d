using System;
using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// The clock's time zones, kept in the settings' AlroniaClockSettings. Update and Remove raise
    /// CurrentTimeChanged; Active is a plain flag.
    /// </summary>
    public sealed class AlroniaTimeZoneSettings
    {
        private readonly ISettings _settings;

        public AlroniaTimeZoneSettings(ISettings settings)
        {
            _settings = settings;
            TimerInterval = 1000;
        }

        public event EventHandler CurrentTimeChanged;

        public bool Active { get; set; }

        public int TimerInterval { get; set; }

        public List<AlroniaTimeZone> Collection
        {
            get
            {
                var clock = _settings.AlroniaClockSettings ?? (_settings.AlroniaClockSettings = new AlroniaClockSettings());
                // Without saved zones the clock starts with the local one as its preset.
                return clock.TimeZones ?? (clock.TimeZones = new List<AlroniaTimeZone> { new AlroniaTimeZone { Id = TimeZoneInfo.Local.Id, IsPreset = true } });
            }
        }

        public IEnumerable<AlroniaTimeZone> Presets
        {
            get { return Collection.Where(zone => zone.IsPreset); }
        }

        public void Update()
        {
            CurrentTimeChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Remove(AlroniaTimeZone timeZone)
        {
            Collection.Remove(timeZone);
            Update();
        }
    }
}
