/*
 * Holds one time bar as a protobuf-net message: a required UTC bar time, open, high, low, close
 * and settlement prices, volume and tick-volume counts in plain and commodity forms, open interest
 * and a trade date. The class has no logic of its own. The serializer reads and writes it through
 * the ProtoMember attributes, and TimeBarReport carries a list of these bars as its repeated field
 * 3. The field numbers and DataFormat settings fix the wire layout, so changing any of them breaks
 * compatibility with messages that were already encoded.
 */
using System;

namespace WebAPI_1
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TimeBar")]
    public class TimeBar : global::ProtoBuf.IExtensible
    {
        private long _bar_utc_time;
        /// <summary>
        /// bar_utc_time is the only required member, so protobuf-net writes field 1 even when its
        /// value is 0. Every other member in this class is written only when it differs from the
        /// DefaultValue beside it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bar_utc_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public long bar_utc_time
        {
            get { return _bar_utc_time; }
            set { _bar_utc_time = value; }
        }
        private int _open_price;
        /// <summary>
        /// ZigZag maps signed values to unsigned ones before varint encoding, so small negatives
        /// stay short: 0→0, -1→1, 1→2, -3→5. A price of -3 therefore takes one byte, where a plain
        /// negative varint takes ten. A price of 0 equals the default and is not written at all,
        /// and a missing field reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"open_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int open_price
        {
            get { return _open_price; }
            set { _open_price = value; }
        }

        private int _high_price;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"high_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int high_price
        {
            get { return _high_price; }
            set { _high_price = value; }
        }

        private int _low_price;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"low_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int low_price
        {
            get { return _low_price; }
            set { _low_price = value; }
        }

        private int _close_price;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"close_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int close_price
        {
            get { return _close_price; }
            set { _close_price = value; }
        }

        private ulong _volume;
        /// <summary>
        /// Volumes are unsigned, so TwosComplement is a plain varint here; ZigZag would only double
        /// every value without any gain. A volume of 0 is omitted on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"volume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong volume
        {
            get { return _volume; }
            set { _volume = value; }
        }

        private long _trade_date;
        /// <summary>
        /// trade_date is a signed 64-bit value encoded with ZigZag, like bar_utc_time. Because its
        /// default is 0, a trade date of 0 cannot be told apart from an absent one after decoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"trade_date", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long trade_date
        {
            get { return _trade_date; }
            set { _trade_date = value; }
        }

        private ulong _commodity_volume;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"commodity_volume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong commodity_volume
        {
            get { return _commodity_volume; }
            set { _commodity_volume = value; }
        }

        private uint _open_interest;
        /// <summary>
        /// Both open-interest fields are 32-bit unsigned values, unlike the 64-bit volume counts,
        /// so anything above uint.MaxValue cannot be stored in them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"open_interest", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint open_interest
        {
            get { return _open_interest; }
            set { _open_interest = value; }
        }

        private uint _commodity_open_interest;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"commodity_open_interest", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint commodity_open_interest
        {
            get { return _commodity_open_interest; }
            set { _commodity_open_interest = value; }
        }

        private int _settlement_price;
        /// <summary>
        /// settlement_price uses the same signed ZigZag encoding and default of 0 as the open,
        /// high, low and close prices.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"settlement_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int settlement_price
        {
            get { return _settlement_price; }
            set { _settlement_price = value; }
        }

        private ulong _tick_volume;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"tick_volume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong tick_volume
        {
            get { return _tick_volume; }
            set { _tick_volume = value; }
        }

        private ulong _commodity_tick_volume;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"commodity_tick_volume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong commodity_tick_volume
        {
            get { return _commodity_tick_volume; }
            set { _commodity_tick_volume = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }
}
