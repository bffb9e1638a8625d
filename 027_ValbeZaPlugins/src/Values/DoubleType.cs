using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace ValbeZa.Plugins.Values
{
    /// <summary>
    /// This class represents combination of value typed value with another type (enum or whatever), 
    /// used when value stored in percent or points.
    /// </summary>
    /// <typeparam name="TType">Type type.</typeparam>
#if !USE_EXPOSED_STRUCT_ONLY
    [Serializable]
#endif
    public struct DoubleType<TType>
    {
        private readonly double value;
        private readonly TType type;

        public DoubleType(double value, TType type)
        {
            this.value = value;
            this.type = type;
        }

        public double Value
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
            return (obj is DoubleType<TType>) ? this.Equals((DoubleType<TType>)obj) : false;
        }

        public bool Equals(DoubleType<TType> obj)
        {
            return (this.Value.Equals(obj.Value) && this.Type.Equals(obj.Type));
        }

        #endregion
        
        public DoubleType<TType>  ChangeValue(double value)
        {
            return new DoubleType<TType>(value, this.type);
        }

    }
}
