/*
 * Adds a leading custom type string to the key/value collection message, so the body is that
 * string followed by whatever the base class writes. Each override handles the string first and
 * then passes the rest of the buffer to the base implementation.
 */
using System;

namespace ValbeZa.ExtDfPattern.Messages
{
    public class UndefinedMsg : KeyValueCollectionMsg
    {
        private string _customType;

        public string CustomType
        {
            get { return _customType; }
            set { _customType = value; }
        }

        public UndefinedMsg()
        {
        }

        public UndefinedMsg(string customType)
        {
            _customType = customType;
        }

        public override byte Type
        {
            get
            {
                return (byte)MessageType.Undefined;
            }
        }

        protected override int SizeCore
        {
            get
            {
                return WriteString(_customType) + base.SizeCore;
            }
        }

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            // The custom type, then the key/value pairs as the base class lays them out.
            base.SerializeCore(buffer, WriteString(buffer, startIndex, _customType));
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            int cursorIndex;
            _customType = ReadString(buffer, startIndex, out cursorIndex);
            // The base gets only the size left after the string. With startIndex 10, size 50 and a
            // string taking 8 bytes, the cursor is 18 and the base is given 42.
            base.DeserializeCore(buffer, cursorIndex, size - (cursorIndex - startIndex));
        }
    }
}
