using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace ValbeZa.Plugins.Values
{
	/// <summary>
	/// This class represents combination of double value with value type, used when value stored in percent or points.
	/// </summary>
	#if !USE_EXPOSED_STRUCT_ONLY
	[Serializable]
	#endif
	public struct DoubleType : IComparable<DoubleType>, IComparable
	{
		private readonly double value;
		private readonly ValueTypes type;

		public DoubleType(double value, ValueTypes type)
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

		public ValueTypes Type
		{
			get
			{
				return this.type;
			}
		}

		/// <summary>
		/// A finite value (neither NaN nor infinite).
		/// </summary>
		public bool IsNumber => !double.IsNaN(value) && !double.IsInfinity(value);

		public static bool operator ==(DoubleType a, DoubleType b) => a.Equals(b);

		public static bool operator !=(DoubleType a, DoubleType b) => !a.Equals(b);

		#region Equals, GetHashCode

		public override int GetHashCode()
		{
			return this.Value.GetHashCode() ^ this.Type.GetHashCode();
		}

        public int CompareTo(object obj)
        {
            var other = (DoubleType) obj;
            return CompareTo(other);
        }

        public override bool Equals(object obj)
		{
			return (obj is DoubleType) ? this.Equals((DoubleType) obj) : false;
		}

		public bool Equals(DoubleType obj)
		{
			return (this.Value.Equals(obj.Value) && this.Type.Equals(obj.Type));
		}

		#endregion
		
		public DoubleType  ChangeValue(double value)
		{
			return new DoubleType(value, this.type);
		}

	    public int CompareTo(DoubleType other)
	    {
            if (Type != other.Type)
                return Type.CompareTo(other.Type);

	        return Value.CompareTo(other.Value);
	    }
	    
        public override string ToString()
        {
            return $"{Value}{((this.Type == ValueTypes.Percent) ? "%" : "")}";
	    }
	    
        private string ValueAsTick()
	    {
            var number = Convert.ToInt32((this.Value).ToString("F0"));
   
            var roundedNumber = (double)((number / 10) * 10);
            if(roundedNumber > 0)
               return $"{roundedNumber.ToString("F0")}";

            roundedNumber = (double)((number / 1) * 1);
            if (roundedNumber > 0)
                return $"{roundedNumber.ToString("F0")}";
            
            return number.ToString();
        }
	}
}
