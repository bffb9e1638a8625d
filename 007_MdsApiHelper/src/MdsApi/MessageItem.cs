using System;

namespace MdsApi
{
    [Serializable]
    internal class MessageItem : IMessageItem
    {
        protected IValue itemValue;
        protected FID itemID; // custom field number
        ///<summary>Gets one of the primitive types available in IMessageItem class</summary>
        ///<returns>Field type</returns>
        public override FieldType Type
        {
            get
            {
                return itemValue.Type;
            }
        }

        ///<summary>Gets size in bytes of underlying value (if is valid)</summary>
        ///<returns>Number of bytes occupied by the message item in
        ///serialized state</returns>
        public override int Size
        {
            get
            {
                return itemValue.Size;
            }
        }

        ///<summary>Gets message item identifiers</summary>
        ///<returns>Element of FID enumeration that should be the same for message 
        ///items that keep and provide access to the same logical value.</returns>
        public override FID Id
        {
            get
            {
                return itemID;
            }
        }

        ///<summary>Returns a hash code for the current MessageItem</summary>
        ///<returns>A hash code for the current MessageItem</returns>
        public override int GetHashCode()
        {
            // same as object, and satify requirement from C# compiler
            return base.GetHashCode();
        }

        ///<summary>Determines whether two MessageItem instances are equal</summary>
        ///<param name="obj">A reference to object to compare</param>
        ///<returns>True - if objects are equal - otherwise - False</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (obj is MessageItem)
                return Equals((MessageItem)obj);
            return false;
        }

        ///<summary>Determines whether the specified MessageItem is equal to the
        ///current instance</summary>
        ///<param name="obj">reference to MessageItem instance to compare</param>
        ///<return>true if equal - otherwise - false</return>
        public bool Equals(MessageItem obj)
        {
            // Equals compares id, type and value, but GetHashCode stays the reference hash, so
            // equal items can hash differently in hashed collections.
            if (Id == obj.Id && Type == obj.Type && itemValue.Equals(obj.itemValue))
                return true;
            return false;
        }
        ///<summary>Creates instance of MessageItem that not contains a value</summary>
        ///<param name="fid">FID element that item is to initialize with</param> 
        internal MessageItem(FID fid)
        {
            itemID = fid;
            // A flag item holds no data; only its header is written to the wire.
            itemValue = new ValueFlag();
        }

        ///<summary>Creates and sets instance of MessageItem to a boolean value</summary>
        ///<param name="fid">FID element that item is to initialize with</param> 
        ///<param name="val">Value to contain a primitive value</param>
        internal MessageItem(FID fid, bool val)
        {
            itemID = fid;
            itemValue = new ValueBoolean(val);
        }

        ///<summary>Creates and sets instance of MessageItem to an integer value</summary>
        ///<param name="fid">FID element that item is to initialize with</param> 
        ///<param name="val">Value to contain a primitive value</param>
        internal MessageItem(FID fid, int val)
        {
            itemID = fid;
            itemValue = new ValueInteger(val);
        }

        ///<summary>Creates and sets instance of MessageItem to int64 value</summary>
        ///<param name="fid">FID element that item is to initialize with</param> 
        ///<param name="val">Value to contain a primitive value</param>
        internal MessageItem(FID fid, long val)
        {
            itemID = fid;
            itemValue = new ValueInt64(val);
        }

        ///<summary>Creates and sets instance of MessageItem to a double value</summary>
        ///<param name="fid">FID element that item is to initialize with</param> 
        ///<param name="val">Value to contain a primitive value</param>
        internal MessageItem(FID fid, double val)
        {
            itemID = fid;
            itemValue = new ValueDouble(val);
        }

        ///<summary>Creates and sets instance of MessageItem to a string value</summary>
        ///<param name="fid">FID element that item is to initialize with</param> 
        ///<param name="val">Value to contain a primitive value</param>
        internal MessageItem(FID fid, string val)
        {
            itemID = fid;
            itemValue = new ValueString(val);
        }

        ///<summary>Creates and sets instance of MessageItem to an array of bytes value</summary>
        ///<param name="fid">FID element that item is to initialize with</param> 
        ///<param name="val">Value to contain a primitive value</param>
        internal MessageItem(FID fid, byte[] val)
        {
            itemID = fid;
            itemValue = new ValueBlob(val);
        }

        ///<summary>Creates and sets instance of MessageItem to a DateStruct value</summary>
        ///<param name="fid">FID element that item is to initialize with</param> 
        ///<param name="val">Value to contain a primitive value</param>
        internal MessageItem(FID fid, DateStruct val)
        {
            itemID = fid;
            itemValue = new ValueDate(val);
        }

        ///<summary>Creates and sets instance of MessageItem to a TimeStruct value</summary>
        ///<param name="fid">FID element that item is to initialize with</param> 
        ///<param name="val">Value to contain a primitive value</param>
        internal MessageItem(FID fid, TimeStruct val)
        {
            itemID = fid;
            itemValue = new ValueTime(val);
        }

        ///<summary>Creates and sets instance of MessageItem to a combined
        ///of both DataStruct and TimeStruct object instances</summary>
        ///<param name="fid">FID element that item is to initialize with</param> 
        ///<param name="val">Value to contain a primitive value</param>
        internal MessageItem(FID fid, DateTimeStruct val)
        {
            itemID = fid;
            itemValue = new ValueDateTime(val);
        }

        ///<summary>Creates and sets instance of MessageItem to a decimal value</summary>
        ///<param name="fid">FID element that item is to initialize with</param> 
        ///<param name="mantissa">Mantissa value</param>
        ///<param name="exponent">Exponent value</param>
        internal MessageItem(FID fid, int mantissa, char exponent)
        {
            itemID = fid;
            // The exponent is kept as a char and written as a single byte, so only its low 8 bits
            // survive serialization.
            itemValue = new ValueDecimal(mantissa, exponent);
        }

        ///<summary>Converts value to bool or throws an exception if the type of
        ///the value is not boolean</summary>
        ///<exception cref="System.TypeLoadException">
        ///The type of the value of this MessageItem is not boolean</exception>
        public override bool AsBoolean()
        {
            return itemValue.AsBoolean();
        }

        ///<summary>Converts value to integer type or throws an exception if
        ///the type of the value is not integer</summary>
        ///<exception cref="System.TypeLoadException">
        ///The type of the value of this MessageItem is not integer</exception>
        public override int AsInteger()
        {
            return itemValue.AsInteger();
        }

        ///<summary>Converts value to Int64 type or throws an exception if 
        ///the type of the value is not Int64</summary>
        ///<exception cref="System.TypeLoadException">
        ///The type of the value of this MessageItem is not Int64</exception>
        public override long AsInt64()
        {
            return itemValue.AsInt64();
        }

        ///<summary>Converts value to string type or throws an exception if 
        ///the type of the value is not string</summary>
        ///<exception cref="System.TypeLoadException">
        ///The type of the value of this MessageItem is not string</exception>
        public override string AsString()
        {
            return itemValue.AsString();
        }

        ///<summary>Converts value to byte array or throws an exception if the 
        ///type of the value is not byte array</summary>
        ///<exception cref="System.TypeLoadException">
        ///The type of the value of this MessageItem is not byte array</exception>
        public override byte[] AsBlob()
        {
            return itemValue.AsBlob();
        }

        ///<summary>Converts value to double type or throws an exception if the
        ///type of the value is not double</summary>
        ///<exception cref="System.TypeLoadException">
        ///The type of the value of this MessageItem is not double</exception>
        public override double AsDouble()
        {
            return itemValue.AsDouble();
        }

        ///<summary>Converts value to float type or throws an exception if the
        ///type of the value is not float</summary>
        ///<exception cref="System.TypeLoadException">
        ///The type of the value of this MessageItem is not float</exception>
        public override float AsFloat()
        {
            return itemValue.AsFloat();
        }

        ///<summary>Converts value to <i>MDSAPI.DateStruct</i> object or throws
        ///an exception if the type of the value is not date</summary>
        ///<exception cref="System.TypeLoadException">
        ///The type of the value of this MessageItem is not a data type</exception>
        public override DateStruct AsDate()
        {
            return itemValue.AsDate();
        }

        ///<summary>Converts value to <i>MDSAPI.TimeStruct</i> object or throws
        ///an exception if the type of the field value is not time</summary>
        ///<exception cref="System.TypeLoadException">
        ///The type of the value of this MessageItem is not time</exception>
        public override TimeStruct AsTime()
        {
            return itemValue.AsTime();
        }

        ///<summary>Converts value to <i>MDSAPI.DateTimeStruct</i> object or throws
        ///an exception if the type of the field value is not date time</summary>
        ///<exception cref="System.TypeLoadException">
        ///The type of the value of this MessageItem is not date time</exception>
        public override DateTimeStruct AsDateTime()
        {
            return itemValue.AsDateTime();
        }

        ///<summary>Converts value to <i>MDSAPI.DecimalStruct</i> object or throws
        ///an exception if the type of the field value is not decimal</summary>
        ///<exception cref="System.TypeLoadException">
        ///The type of the value of this MessageItem is not decimal</exception>
        public override DecimalStruct AsDecimal()
        {
            return itemValue.AsDecimal();
        }

        ///<summary>Determines whether the value of the MessageItem is undefined</summary>
        ///<returns>True if value is undefined - otherwise - False</returns>
        public override bool IsUndefined()
        {
            return itemValue.IsUndefined();
        }
    }
}
