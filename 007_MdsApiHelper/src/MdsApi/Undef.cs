/*
 * Static sentinel values that mark a field as undefined. The date, time and date/time types'
 * IsUndefined methods compare against these field by field.
 */
using System;

namespace MdsApi
{
    public static class Undef
    {
        public static readonly float        APIUndefFloat = float.NegativeInfinity;
        public static readonly double       APIUndefDouble = Double.NegativeInfinity;
        public static readonly int          APIUndefInt = Int32.MinValue;
        public static readonly long         APIUndefInt64 = Int64.MinValue;
        /// <summary>
        /// The default constructor sets every part to -1, so any date whose three parts are all -1
        /// counts as undefined.
        /// </summary>
        public static readonly DateStruct   APIUndefDate = new DateStruct();
        public static readonly DateTimeStruct   APIUndefDateTime = new DateTimeStruct();
        public static readonly TimeStruct       APIUndefTime = new TimeStruct();
        public static readonly DecimalStruct    APIUndefDecimal = new DecimalStruct();
    }
}
