/*
 * Holds a key and a value in settable properties so XmlSerializer can write the pair;
 * KeyValuePair's properties are read-only. Both parts are written as XML attributes, so the type
 * arguments must be ones that XmlSerializer can write as attributes, such as string.
 */
namespace ValbeZa.Settings
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [Serializable]
    public class KeyValue<TKey, TValue>
        where TKey : class
        where TValue : class
    {
        private TKey key;
        private TValue value;

        [XmlAttribute]
        public TKey Key
        {
            get { return key; }
            set { key = value; }
        }

        [XmlAttribute]
        public TValue Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the object before it sets
        /// Key and Value.
        /// </summary>
        public KeyValue()
        {
        }

        public KeyValue(TKey key, TValue value)
        {
            this.key = key;
            this.value = value;
        }

        public KeyValue(KeyValuePair<TKey,TValue> pair)
        {
            key = pair.Key;
            value = pair.Value;
        }
    }
}
