/*
 * A string-keyed dictionary of arbitrary values that round-trips itself to bytes with
 * BinaryFormatter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ValbeZa.Plugins
{
    [Serializable]
	public class TradingCustomData : Dictionary<string, object>
	{
		public TradingCustomData()
		{
		}

		public TradingCustomData(IDictionary<string, object> dict)
			: base(dict)
		{
		}

		/// <summary>
		/// Binary deserialization needs this constructor, through which the base restores the
		/// entries from info.
		/// </summary>
		protected TradingCustomData(SerializationInfo info, StreamingContext ctx)
			: base(info, ctx)
		{
		}

		public byte[] Serialize()
		{
			using (var ms = new MemoryStream())
			{
				// Every stored value must be of a serializable type, or this call throws.
				new BinaryFormatter().Serialize(ms, this);
				// ToArray copies only the bytes written, not the stream's spare capacity.
				return ms.ToArray();
			}
		}

		public static TradingCustomData Deserialize(byte[] customData)
		{
			// A null array yields null rather than an empty dictionary.
			if (customData == null)
			{
				return null;
			}

			using (var ms = new MemoryStream(customData))
			{
			    return (TradingCustomData)new BinaryFormatter().Deserialize(ms);
			}
		}
	}
}
