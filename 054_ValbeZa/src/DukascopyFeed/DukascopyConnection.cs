/*
 * Turns a line-based TCP message client into a quote streamer. Subscription calls send text
 * commands built from the instrument code, and each received line is routed by its leading numeric
 * code. Heartbeats update the client's last-heartbeat ticks and go to both the aggregator and the
 * feeder; server-time lines set the market time offset; tick lines become prices and volumes for
 * the feeder; and other lines go to the aggregator. Connect must run before Subscribe or
 * Disconnect, because it sets both client fields and attaches the handler.
 */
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

		public DukascopyConnection(DukascopyDatafeed datafeed)
			: base(datafeed)
		{
		}

		public void Connect(TcpMessageClient client)
		{
			messageClient = client;
			_webSocketService = client;
			client.MessageReceived += HandleMessage;
		}

		public void Disconnect()
		{
			_webSocketService.Disconnect();
		}

		public void Subscribe(Instrument instrument)
		{
			messageClient.Send("SUBSCRIBE " + InstrumentParser.GetInstrumentCode(instrument.Symbol));
		}

		public void Unsubscribe(Instrument instrument)
		{
			messageClient.Send("UNSUBSCRIBE " + InstrumentParser.GetInstrumentCode(instrument.Symbol));
		}

		public void SubscribeLevel2(Instrument instrument)
		{
			messageClient.Send("SUBSCRIBE_DEPTH " + InstrumentParser.GetInstrumentCode(instrument.Symbol));
		}

		public void UnsubscribeLevel2(Instrument instrument)
		{
			messageClient.Send("UNSUBSCRIBE_DEPTH " + InstrumentParser.GetInstrumentCode(instrument.Symbol));
		}

		private void HandleMessage(string message)
		{
			// Lines starting with "1702" are treated as heartbeats.
			if (!message.StartsWith("1702", StringComparison.OrdinalIgnoreCase))
			{
				// Splitting happens only when the first space is at index 3 or 4, that is, after a
				// 3- or 4-character code. Handled codes return early, and every other line reaches
				// the aggregator.
				switch (message.IndexOf(' '))
				{
				case 3:
				case 4:
				{
					string[] array = message.Split(DataHelper.Space);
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
					break;
				}
				}
				_aggregator.ProcessMessage(message);
			}
			else
			{
				messageClient.LastHeartBeatTicks = DateTime.UtcNow.Ticks;
				_aggregator.ProcessMessage(message);
				_feeder.ProcessHeartbeat(message);
			}
		}

		private void LogMissingVolumes(string[] fields)
		{
			long num = long.Parse(fields[1], NumberFormatInfo.InvariantInfo);
			if (char.IsLetter(fields[3][0]))
			{
				Log($"[{_datafeed.Name}] Found tick without bid volume of [{fields[3]}][{fields[4]}] at [{num}]", eLoggingLevel.Debug);
			}
			if (char.IsLetter(fields[4][0]))
			{
				Log($"[{_datafeed.Name}] Found tick without ask volume of [{fields[3]}][{fields[4]}] at [{num}]", eLoggingLevel.Debug);
			}
		}

		private void HandleTick(string[] fields)
		{
			// The instrument is read from field 1 before the array may be shortened below: a tick with
			// two more leading fields is cut back to the eight fields read below.
			string instrumentName = InstrumentParser.GetInstrumentName(fields[1]);
			// After the cut, field 2 is the timestamp, field 3 the flag, then bid volume, bid, ask
			// volume and ask in fields 4 to 7.
			fields = ((fields.Length == 10) ? fields.Skip(2).ToArray() : fields);
			// A tick whose flag field starts with '-' is dropped.
			if (fields[3][0] != '-')
			{
				long time = long.Parse(fields[2], NumberFormatInfo.InvariantInfo);
				// The ask counts as fresh when field 3 has at least 10 characters and its tenth is
				// not '0'.
				bool isAskFresh = fields[3].Length >= 10 && fields[3][9] != '0';
				double bidVolume = InstrumentParser.ParseDouble(fields[4]);
				double bid = InstrumentParser.ParseDouble(fields[5]);
				double askVolume = InstrumentParser.ParseDouble(fields[6]);
				double ask = InstrumentParser.ParseDouble(fields[7]);
				_feeder.ProcessTick(instrumentName, time, isAskFresh, ask, bid, bidVolume, askVolume);
			}
		}

		private void HandleLimits(string[] fields)
		{
			string instrumentName = InstrumentParser.GetInstrumentName(fields[1]);
			// A datafeed named "Feed" and instrument "X" give "Feed[X]".
			string priceFeedName = string.Concat(_datafeed.Name, $"[{instrumentName}]");
			long limitBuying = long.Parse(fields[3], NumberFormatInfo.InvariantInfo);
			long limitSelling = long.Parse(fields[4], NumberFormatInfo.InvariantInfo);
			_aggregator.SetLimitConditions(new LimitConditions(priceFeedName, instrumentName, limitBuying, limitSelling));
		}

		private void HandleServerTime(string[] fields)
		{
			if (long.TryParse(fields[1], out var result))
			{
				// The offset is the current UTC ticks minus the server value. An unparseable
				// value, or a null Core, leaves the offset unchanged.
				_datafeed.Core?.TimingProvider.SetMarketTimeOffset(DateTime.UtcNow.Ticks - result);
			}
		}
	}
}
