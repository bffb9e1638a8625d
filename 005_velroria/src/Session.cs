using System;
using System.Collections.Generic;

namespace velroria
{
	/// <summary>
	/// The values of one trading session of a quote (the "combined" current one or the "previous" one).
	/// </summary>
	public class Session
	{
		protected Dictionary<SessionFlags, char> _flags = new Dictionary<SessionFlags, char>();

		public ushort Day { get; internal set; }
		public string TradeSession { get; internal set; }
		public DateTime Timestamp { get; internal set; }
		public float Open1 { get; internal set; }
		public float Open2 { get; internal set; }
		public float High { get; internal set; }
		public float Low { get; internal set; }
		public float Last { get; internal set; }
		public uint LastSize { get; internal set; }
		public float Close1 { get; internal set; }
		public float Close2 { get; internal set; }
		public float Previous { get; internal set; }
		public uint Volume { get; internal set; }
		public DateTime VolumeTimestamp { get; internal set; }
		public string VolumeMessage { get; internal set; }
		public uint OpenInterest { get; internal set; }

		/// <summary>The flag kept for a value (' ' when none is set).</summary>
		public char GetFlag(SessionFlags flag)
		{
			char value;
			return _flags.TryGetValue(flag, out value) ? value : ' ';
		}

		internal void SetFlag(SessionFlags flag, char value)
		{
			_flags[flag] = value;
		}

		internal void ClearFlags()
		{
			_flags.Clear();
		}
	}

	/// <summary>A quote's sessions by name; an absent name gives null.</summary>
	public class SessionCollection : Dictionary<string, Session>
	{
		public new Session this[string name]
		{
			get
			{
				Session session;
				return TryGetValue(name, out session) ? session : null;
			}
			internal set { base[name] = value; }
		}
	}
}
