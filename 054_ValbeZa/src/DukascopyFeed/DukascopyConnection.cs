using System;
using System.Globalization;
using System.Linq;
using ValbeZa.Dukascopy;
using ValbeZa.Plugins;
using DatafeedEvents;
using QuoteProtocol;

namespace DukascopyFeed
{
	internal class DukascopyConnection : QuoteStreamerBase, IQuoteStreamer
	{
		private TcpMessageClient messageClient;

		public DukascopyConnection(DukascopyDatafeed a)
			: base(a)
		{
		}

		public void Connect(TcpMessageClient a)
		{
			messageClient = a;
			_webSocketService = a;
			a.MessageReceived += HandleMessage;
		}

		public void Disconnect()
		{
			_webSocketService.Disconnect();
		}

		public void Subscribe(Instrument a)
		{
			messageClient.Send("SUBSCRIBE " + InstrumentParser.GetInstrumentCode(a.Symbol));
		}

		public void Unsubscribe(Instrument a)
		{
			messageClient.Send("UNSUBSCRIBE " + InstrumentParser.GetInstrumentCode(a.Symbol));
		}

		public void SubscribeLevel2(Instrument a)
		{
			messageClient.Send("SUBSCRIBE_DEPTH " + InstrumentParser.GetInstrumentCode(a.Symbol));
		}

		public void UnsubscribeLevel2(Instrument a)
		{
			messageClient.Send("UNSUBSCRIBE_DEPTH " + InstrumentParser.GetInstrumentCode(a.Symbol));
		}

		private void HandleMessage(string a)
		{
			// Messages starting with "1702" are heartbeats; they refresh the client's last
			// heartbeat time and are also passed to the aggregator and the feeder.
			if (!a.StartsWith("1702", StringComparison.OrdinalIgnoreCase))
			{
				// A first space at index 3 or 4 marks a three- or four-character message code; all
				// other messages go straight to the aggregator.
				switch (a.IndexOf(' '))
				{
				case 3:
				case 4:
				{
					string[] array = a.Split(DataHelper.Space);
					switch (array[0])
					{
					case "1450":
						HandleServerTime(array);
						return;
					case "1440":
					case "1420":
					case "1430":
						HandleTick(array);
						return;
					}
					// Unknown codes fall through to the aggregator; handled codes return without
					// reaching it.
					break;
				}
				}
				_aggregator.ProcessMessage(a);
			}
			else
			{
				messageClient.LastHeartBeatTicks = DateTime.UtcNow.Ticks;
				_aggregator.ProcessMessage(a);
				_feeder.ProcessHeartbeat(a);
			}
		}

		private void LogMissingVolumes(string[] a)
		{
			long num = long.Parse(a[1], NumberFormatInfo.InvariantInfo);
			// A volume field starting with a letter carries no number; this only writes a debug
			// log entry.
			if (char.IsLetter(a[3][0]))
			{
				Log($"[{_datafeed.Name}] Found tick without bid volume of [{a[3]}][{a[4]}] at [{num}]", eLoggingLevel.Debug);
			}
			if (char.IsLetter(a[4][0]))
			{
				Log($"[{_datafeed.Name}] Found tick without ask volume of [{a[3]}][{a[4]}] at [{num}]", eLoggingLevel.Debug);
			}
		}

		private void HandleTick(string[] a)
		{
			// The instrument is read from field 1 before the array may be shortened below: a tick with
			// two more leading fields is cut back to the eight fields read below.
			string instrumentName = InstrumentParser.GetInstrumentName(a[1]);
			a = ((a.Length == 10) ? a.Skip(2).ToArray() : a);
			// A field 3 starting with '-' marks a tick that is dropped.
			if (a[3][0] != '-')
			{
				long time = long.Parse(a[2], NumberFormatInfo.InvariantInfo);
				// The ask counts as fresh only when field 3 has at least ten characters and the
				// tenth is not '0'.
				bool isAskFresh = a[3].Length >= 10 && a[3][9] != '0';
				double bidVolume = InstrumentParser.ParseDouble(a[4]);
				double bid = InstrumentParser.ParseDouble(a[5]);
				double askVolume = InstrumentParser.ParseDouble(a[6]);
				double ask = InstrumentParser.ParseDouble(a[7]);
				_feeder.ProcessTick(instrumentName, time, isAskFresh, ask, bid, bidVolume, askVolume);
			}
		}

		private void HandleLimits(string[] a)
		{
			string instrumentName = InstrumentParser.GetInstrumentName(a[1]);
			string priceFeedName = string.Concat(_datafeed.Name, $"[{instrumentName}]");
			long limitBuying = long.Parse(a[3], NumberFormatInfo.InvariantInfo);
			long limitSelling = long.Parse(a[4], NumberFormatInfo.InvariantInfo);
			_aggregator.SetLimitConditions(new LimitConditions(priceFeedName, instrumentName, limitBuying, limitSelling));
		}

		private void HandleServerTime(string[] a)
		{
			if (long.TryParse(a[1], out var result))
			{
				// The offset is local UTC ticks minus the server value; it is positive when the
				// server value is behind the local clock, and a value that does not parse leaves
				// the offset unchanged.
				_datafeed.Core?.TimingProvider.SetMarketTimeOffset(DateTime.UtcNow.Ticks - result);
			}
		}
	}
}
