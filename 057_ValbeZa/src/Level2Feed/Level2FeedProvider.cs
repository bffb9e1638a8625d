/*
 * Maps symbols to instruments for a line-based Level 2 channel and raises one Level2Updated event
 * for each side of each market-maker line. Subscriptions can be stored at any time, but watch and
 * remove commands go out only while isStreaming is set. OnStatusChanged sets that flag and, once
 * any subscription has been made, re-watches every stored symbol. LogMessage splits the incoming
 * text into lines and routes each by its first comma field.
 */
using System;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using Datafeeds;
using DatafeedBase = Datafeeds.DatafeedBase;
using FeedEvents;
using InstrumentSetLookup;

namespace Level2Feed
{
	internal class Level2FeedProvider : DatafeedBase
	{
		private static readonly char[] Separators = new char[] { '\r', '\n' };

		/// <summary>
		/// One symbol can carry several instruments, and each update line is raised once for every
		/// instrument stored under its symbol.
		/// </summary>
		private readonly InstrumentMultiMap<string> subscribedSymbols;

		/// <summary>
		/// Set by the first SubscribeInstrument; until then OnStatusChanged sends no watch
		/// commands.
		/// </summary>
		private bool isSubscribed;

		private bool isStreaming;

		private EventHandler<DatafeedLevel2UpdateEventArgs> level2Updated;

		private EventHandler<FeedErrorEventArgs> connectionStatusChanged;

		public bool IsStreaming
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isStreaming;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				isStreaming = value;
			}
		}

		public event EventHandler<DatafeedLevel2UpdateEventArgs> Level2Updated
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				level2Updated += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				level2Updated -= value;
			}
		}

		public event EventHandler<FeedErrorEventArgs> ConnectionStatusChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				connectionStatusChanged += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				connectionStatusChanged -= value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override char[] GetMessageDelimiters()
		{
			return Separators;
		}

		protected override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return "IQ_Level2";
			}
		}

		private static readonly System.Globalization.CultureInfo Invariant = System.Globalization.CultureInfo.InvariantCulture;

		public Level2FeedProvider()
			: base(1)
		{
			subscribedSymbols = new InstrumentMultiMap<string>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SubscribeInstrument(string symbol, IInstrument instrument)
		{
			isSubscribed = true;
			// The watch command is sent only when Add returns true while streaming; before
			// streaming, OnStatusChanged sends the watch instead, and UnsubscribeInstrument
			// follows the same rule for removal.
			if (subscribedSymbols.Add(symbol, instrument) && isStreaming)
				Send("w" + symbol);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UnsubscribeInstrument(string symbol, IInstrument instrument)
		{
			if (subscribedSymbols.Remove(symbol, instrument) && isStreaming)
				Send("r" + symbol);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnStatusChanged(object sender, EventArgs e)
		{
			IsStreaming = true;
			if (isSubscribed)
				foreach (string symbol in subscribedSymbols.Keys)
					Send("w" + symbol);
			base.OnStatusChanged(sender, e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void LogMessage(string message)
		{
			// The CR LF pairs leave empty fragments between them, dropped here.
			foreach (string line in message.Split(Separators, StringSplitOptions.RemoveEmptyEntries))
			{
				// Lines are routed by their first field: "Z" and "2" lines are parsed alike, "T"
				// lines are ignored, and any other tag is ignored too.
				switch (line.Split(',')[0])
				{
					case "Z":
					case "2":
						HandleHistoryMessage(line);
						break;
					case "T":
						HandleIdleCheck(line);
						break;
					case "n":
						HandleSanityCheck(line);
						break;
					case "S":
						HandleTriggerLine(line);
						break;
					case "E":
						LogError("# " + Name + ": " + line);
						break;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LogDataFeedIdentifier(string identifier)
		{
			WriteLog("Data feed " + identifier);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleHistoryMessage(string message)
		{
			// "Z,<symbol>,<market maker>,<bid>,<ask>,<bid size>,<ask size>,…": one market maker's
			// bid and ask, as an update of each side.
			string[] fields = message.Split(',');
			double bid, ask;
			int bidSize, askSize;
			// A line needs at least seven fields and a parseable bid and ask, or it is dropped;
			// unparseable sizes become 0.
			if (fields.Length < 7 || !double.TryParse(fields[3], System.Globalization.NumberStyles.Float, Invariant, out bid)
				|| !double.TryParse(fields[4], System.Globalization.NumberStyles.Float, Invariant, out ask))
				return;
			int.TryParse(fields[5], System.Globalization.NumberStyles.Integer, Invariant, out bidSize);
			int.TryParse(fields[6], System.Globalization.NumberStyles.Integer, Invariant, out askSize);
			// For example, "Z,ABC,MMID,10.5,10.6,100,200" gives each instrument on ABC a Bid
			// update of 10.5 for 100 and an Ask update of 10.6 for 200, both under market maker
			// MMID and each stamped with its own DateTime.Now.
			foreach (IInstrument instrument in subscribedSymbols.Get(fields[1]))
			{
				LogLevel2Update(new DatafeedLevel2Update(instrument, fields[2], DateTime.Now, bid, bidSize, Level2UpdateType.Bid, Exchanges.Default));
				LogLevel2Update(new DatafeedLevel2Update(instrument, fields[2], DateTime.Now, ask, askSize, Level2UpdateType.Ask, Exchanges.Default));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleTriggerLine(string message)
		{
			string[] fields = message.Split(',');
			if (fields.Length > 2 && fields[1] == "KEY")
				LogDataFeedIdentifier(fields[2]);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleSanityCheck(string message)
		{
			LogSymbolNotFound(message);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LogLevel2Update(DatafeedLevel2Update update)
		{
			level2Updated?.Invoke(this, new DatafeedLevel2UpdateEventArgs(update));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleIdleCheck(string message)
		{
			// "T,<time>": the client's time stamp, a sign of life only.
		}
	}
}
