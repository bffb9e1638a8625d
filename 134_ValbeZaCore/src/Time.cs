/*
 * Supplies machine, UTC and exchange-local times, and raises NewDay when the machine date rolls
 * over. Adding a handler while none is attached starts a one-minute tick on the core timer service
 * that compares the current time with lastDay, so a rollover is seen up to a minute late.
 */
using System;
using ValbeZa.Plugins;

namespace ValbeZa.Core
{
	internal sealed class Time : ITime
	{
		private readonly ICore core;
		private DateTime lastDay;
		private EventHandler NewDayHandler;

		public event EventHandler NewDay
		{
			add
			{
				// Ticking starts whenever the handler list is empty, including after every handler
				// has been removed.
				if (NewDayHandler == null)
					core.TimerService.StartTicking((int)TimeSpan.FromMinutes(1).TotalMilliseconds, CheckNewDay);
				NewDayHandler += value;
			}
			remove
			{
				NewDayHandler -= value;
			}
		}

		public Time(ICore core)
		{
			this.core = core;
			lastDay = DateTime.Today;
		}

		public DateTime MachineUtcNow()
		{
			return DateTime.UtcNow;
		}

		public DateTime UtcNow()
		{
			return DateTime.UtcNow;
		}

		public DateTime UtcNow(IInstrument instrument)
		{
			// Adds only the zone's base offset, so unlike Now(instrument) no daylight-saving
			// adjustment is made.
			return UtcNow().Add(instrument.ExchangeDescription.CurrentTimeZone.BaseUtcOffset);
		}

		public DateTime MachineNow()
		{
			return DateTime.Now;
		}

		public DateTime Now()
		{
			return DateTime.Now;
		}

		public DateTime Now(IInstrument instrument)
		{
			return TimeZoneInfo.ConvertTime(MachineNow(), instrument.ExchangeDescription.CurrentTimeZone);
		}

		public DateTime MachineToday()
		{
			return DateTime.Today;
		}

		private void CheckNewDay(ITimerService timerService, int tick, object state)
		{
			if (MachineNow() >= lastDay + TimeSpan.FromDays(1))
			{
				// Resets to today's midnight, so several missed days raise one event, not one per
				// day.
				lastDay = DateTime.Today;
				OnNewDay(this, EventArgs.Empty);
			}
		}

		private void OnNewDay(object sender, EventArgs args)
		{
			var handler = NewDayHandler;
			if (handler != null) handler(sender, args);
		}
	}
}
