using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace ValbeZa.Plugins.Values
{
    /// <summary>
    /// This class represents combination of value typed value with another type (enum or whatever), 
    /// used when value stored in percent or points.
    /// </summary>
    /// <typeparam name="TValue">Value value type.</typeparam>
    /// <typeparam name="TType">Type type.</typeparam>
#if !USE_EXPOSED_STRUCT_ONLY
    [Serializable]
#endif
    public struct ValueType<TValue, TType>
    {
        private readonly TValue value;
        private readonly TType type;

        public ValueType(TValue value, TType type)
        {
            this.value = value;
            this.type = type;
        }

        public TValue Value
        {
            get
            {
                return this.value;
            }
        }

        public TType Type
        {
            get
            {
                return this.type;
            }
        }

        #region Equals, GetHashCode

        public override int GetHashCode()
        {
            return this.Value.GetHashCode() ^ this.Type.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return (obj is ValueType<TValue, TType>) ? this.Equals((ValueType<TValue, TType>)obj) : false;
        }

        public bool Equals(ValueType<TValue, TType> obj)
        {
            return this.Value.Equals(obj.Value) && this.Type.Equals(obj.Type);
        }

        #endregion
        
        public ValueType<TValue, TType>  ChangeValue(TValue value)
        {
            return new ValueType<TValue, TType>(value, this.type);
        }

    }
}
