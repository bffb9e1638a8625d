/*
 * Mutable record of one outstanding request: the instrument it concerns, a caller state object,
 * its RequestKind, a response slot and an AutoResetEvent. Each is a plain get/set property over a
 * private field with no locking, so the event is what orders a handoff between threads.
 */
using System.Diagnostics;
using System.Threading;
using ValbeZa.Plugins;

namespace ValbeZa.QUAREVIA.Requests
{
	internal sealed class PendingRequest
	{
		public IInstrument Instrument
		{
			[DebuggerNonUserCode]
			get
			{
				return this.instrument;
			}
			[DebuggerNonUserCode]
			set
			{
				this.instrument = value;
			}
		}

		public object State
		{
			[DebuggerNonUserCode]
			get
			{
				return this.state;
			}
			[DebuggerNonUserCode]
			set
			{
				this.state = value;
			}
		}

		public RequestKind Kind
		{
			[DebuggerNonUserCode]
			get
			{
				return this.kind;
			}
			[DebuggerNonUserCode]
			set
			{
				this.kind = value;
			}
		}

		/// <summary>
		/// An AutoResetEvent releases one waiting thread per Set and then goes back to unsignalled
		/// by itself. The constructor leaves it null, so it must be assigned before anyone waits on
		/// it.
		/// </summary>
		public AutoResetEvent CompletionEvent
		{
			[DebuggerNonUserCode]
			get
			{
				return this.completionEvent;
			}
			[DebuggerNonUserCode]
			set
			{
				this.completionEvent = value;
			}
		}

		public object Response
		{
			[DebuggerNonUserCode]
			get
			{
				return this.response;
			}
			[DebuggerNonUserCode]
			set
			{
				this.response = value;
			}
		}

		[DebuggerNonUserCode]
		public PendingRequest()
		{
		}

		private IInstrument instrument;

		private object state;

		private RequestKind kind;

		private AutoResetEvent completionEvent;

		private object response;
	}
}
