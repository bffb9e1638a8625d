using System;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using Datafeeds;
using FeedEvents;
using InstrumentSetLookup;

namespace Level2Feed
{
	/// <summary>
	/// Level-2 (order book) adapter on the shared feed base. It keeps subscribed symbols in a
	/// multi-map, so one symbol can be mapped to more than one instrument.
	/// </summary>
	internal class Level2FeedProvider : DatafeedBase
	{
		/// <summary>
		/// Splits on both carriage return and line feed, so CRLF-terminated lines yield empty
		/// fragments between CR and LF. Anything that uses these separators must skip or tolerate
		/// those empty fragments.
		/// </summary>
		private static readonly char[] Separators = new char[] { '\r', '\n' };

		private readonly InstrumentMultiMap<string> subscribedSymbols;

		/// <summary>
		/// Kept apart from isStreaming, so having a subscription and receiving data are tracked as
		/// two separate states.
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
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		public event EventHandler<DatafeedLevel2UpdateEventArgs> Level2Updated
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		public event EventHandler<FeedErrorEventArgs> ConnectionStatusChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override char[] DF64qONPET()
		{
			return null;
		}

		protected override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SubscribeInstrument(string symbol, IInstrument instrument)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UnsubscribeInstrument(string symbol, IInstrument instrument)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void eTe4hNISU0(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void LogMessage(string message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LogDataFeedIdentifier(string identifier)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleHistoryMessage(string message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleTriggerLine(string message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleSanityCheck(string message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LogLevel2Update(DatafeedLevel2Update update)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleIdleCheck(string message)
		{
		}
	}
}
