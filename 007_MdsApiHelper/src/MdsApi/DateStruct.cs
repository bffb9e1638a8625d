using System;
using System.Text;

namespace MdsApi
{
    ///<summary>Represents date in Year/Month/Day format</summary>
    [Serializable]
    public class DateStruct
    {
        ///<summary>Year part of the date</summary>
        public int Year;

        ///<summary>Month part of the date</summary>
        public int Month;

        ///<summary>Day part of the date</summary>
        public int Day;

        ///<summary>Constructs undefined date</summary>
        public DateStruct()
        {
            // The marker value -1/-1/-1 means undefined; AsIntegerDate turns it into -10101.
            Year = -1;
            Month = -1;
            Day = -1;
        }

        ///<summary>Constructs date from different parts</summary>
        ///<param name="year">Year part of the date</param>
        ///<param name="month">Month part of the date</param>
        ///<param name="day">Day part of the date</param>
        public DateStruct(int year, int month, int day)
        {
            Year = year;
            Month = month;
            Day = day;
        }

        ///<summary>Constructs the date from the integer representation, as
        ///YYYYMMDD</summary>
        ///<param name="iDate">Date value to convert to DateStruct</param>
        public DateStruct(int iDate)
        {
            // For example, 20240315 gives Year 2024, Month 3 and Day 15. Negative input gives
            // negative parts through truncating division.
            Year = iDate / 10000;
            Month = (iDate - Year * 10000) / 100;
            Day = iDate - Year * 10000 - Month * 100;
        }

        ///<summary>Creates DateStruct from the system date structure</summary>
        ///<param name="dt">System date structure</param>
        ///<returns>DateStruct that equal to totally to the specified System.DateTime</returns>
        public static DateStruct FromDateTime(DateTime dt)
        {
            return new DateStruct(dt.Year, dt.Month, dt.Day);
        }

        ///<summary>Converts the DataStruct to the .net DateTime struct</summary>
        ///<returns>.Net DateTime instance</returns>
        public DateTime ToDateTime()
        {
            // This throws ArgumentOutOfRangeException for an undefined date or one that is out of
            // range; check IsValid first.
            return new DateTime(Year, Month, Day);
        }

        ///<summary>Converts the DateStruct into integer value</summary>
        ///<returns>Integer presentation in the YYYYMMDD format</returns>
        public int AsIntegerDate()
        {
            return Year * 10000 + Month * 100 + Day;
        }

        ///<summary>Converts date to string in yyyy-MM-dd format</summary>
        ///<returns>Date string value</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0:0000}-{1:00}-{2:00}", Year, Month, Day);
            return sb.ToString();
        }

        ///<summary>Determines whether date is valid</summary>
        ///<returns>True if date is OK - otherwise - False</returns>
        public bool IsValid()
        {
            try
            {
                DateTime dt = new DateTime(Year, Month, Day);
            }
            catch(Exception)
            {
                return false;
            }
            return true;
        }

        ///<summary>Determines wheter the date is undefined, that is it equals to
        ///the undefined date</summary>
        ///<returns>True if date is undefined - otherwise - False</returns>
        public bool IsUndefined()
        {
            // This compares values, so any date built as -1/-1/-1 counts as undefined.
            return Equals(Undef.APIUndefDate);
        }
        
        ///<summary>Returns a hash code for the current instance</summary>
        ///<returns>A hash code based on the integer date value</returns>
        public override int GetHashCode()
        {
            return AsIntegerDate().GetHashCode();
        }

        ///<summary>Determines whether the specified object is the same as the
        ///current instance</summary>
        ///<param name="obj">Reference to a DateStruct instance</param>
        ///<returns>True if objects are equal - otherwise - False</returns>
        public override bool Equals(object obj)
        {
            if(!(obj is DateStruct))
                return false;
            return Equals((DateStruct)obj);
        }

        ///<summary>Determines whether the specified DateStruct is the same as the
        ///current instance</summary>
        ///<param name="ds">Reference to a DateStruct instance</param>
        ///<returns>True if objects are equal - otherwise - False</returns>
        public bool Equals(DateStruct ds)
        {
            // This throws NullReferenceException when ds is null.
            return Year == ds.Year && Month == ds.Month && Day == ds.Day;
        }
    }
}
