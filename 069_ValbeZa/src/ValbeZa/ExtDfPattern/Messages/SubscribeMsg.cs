/*
 * Encodes a subscription request as a symbol string followed by one byte for the feed kind.
 * SizeCore adds the two field sizes, SerializeCore writes them in that order and DeserializeCore
 * reads them back in the same order. UnSubscribeMsg inherits these fields and this layout and
 * changes only the Type byte it reports.
 */
using System;

namespace ValbeZa.ExtDfPattern.Messages
{
    public class SubscribeMsg : MessageBase
    {
        /// <summary>
        /// Sent as its underlying byte, so changing a member's number changes how already encoded
        /// messages decode.
        /// </summary>
        public enum SubscribeType : byte
            {
                Level1 = 0,
                Level2 = 1,
                TS = 2
            }

        private string _symbol;
        private SubscribeType _type;

        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        public SubscribeType SubsType
        {
            get { return _type; }
            set { _type = value; }
        }

        public SubscribeMsg()
        {
        }
        
        public SubscribeMsg(string symbol, SubscribeType type)
        {
            _symbol = symbol;
            _type = type;
        }        

        public override byte Type
        {
            get
            {
                return (byte)MessageType.Subscribe;
            }
        }

        protected override int SizeCore
        {
            get
            {
                return WriteString(_symbol) + WriteUInt8((byte)_type);
            }
        }

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            // WriteString returns the index just past the string, and that index is where the type
            // byte goes.
            WriteUInt8(buffer, WriteString(buffer, startIndex, _symbol), (byte)_type);
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            int cursorIndex;
            _symbol = ReadString(buffer, startIndex, out cursorIndex);
            // The cast does not check the byte, so a value outside 0–2 gives an unnamed
            // SubscribeType.
            _type = (SubscribeType)ReadUInt8(buffer, cursorIndex, out cursorIndex);
        }
    }

    public class UnSubscribeMsg : SubscribeMsg
    {
        public UnSubscribeMsg()
        {
        }

        public UnSubscribeMsg(string symbol, SubscribeType type)
        {
            base.Symbol = symbol;
            base.SubsType = type;
        }                        

        /// <summary>
        /// This is the only override here; sizing and serialization come from SubscribeMsg
        /// unchanged.
        /// </summary>
        public override byte Type
        {
            get
            {
                return (byte)MessageType.UnSubscribe;
            }
        }   
    }
}
