using System.Collections;
using System.Collections.Generic;

namespace ValbeZa.ExtDfPattern.Messages
{
    /// <summary>
    /// A message of string keys and values, and the base of the messages that lay out strings with the
    /// WriteString and ReadString helpers (each string ended by a zero byte).
    /// </summary>
    public class KeyValueCollectionMsg : MessageBase, IEnumerable<KeyValuePair<string, string>>
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public IDictionary<string, string> Values
        {
            get { return _values; }
        }

        /// <summary>
        /// The value of a key; null when the message has none.
        /// </summary>
        public string this[string key]
        {
            get { string value; return _values.TryGetValue(key, out value) ? value : null; }
            set { _values[key] = value; }
        }

        public void Add(string key, string value)
        {
            _values.Add(key, value);
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return _values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override byte Type
        {
            get { return (byte)MessageType.KeyValueCollection; }
        }

        /// <summary>
        /// The count, then each key and its value.
        /// </summary>
        protected override int SizeCore
        {
            get
            {
                var size = 4;
                foreach (var pair in _values)
                    size += WriteString(pair.Key) + WriteString(pair.Value);
                return size;
            }
        }

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            Write(buffer, _values.Count, ref startIndex);
            foreach (var pair in _values)
            {
                startIndex = WriteString(buffer, startIndex, pair.Key);
                startIndex = WriteString(buffer, startIndex, pair.Value);
            }
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            _values.Clear();
            var count = ReadInt32(buffer, ref startIndex);
            for (var i = 0; i < count; i++)
            {
                var key = ReadString(buffer, startIndex, out startIndex);
                _values[key] = ReadString(buffer, startIndex, out startIndex);
            }
        }
    }
}
