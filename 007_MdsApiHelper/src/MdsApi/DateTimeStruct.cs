using System;
using System.Text;

namespace MdsApi
{
    ///<summary>Represents date in Year/Month/Day format plus time in Hour/Minute/Second
    ///format</summary>
    [Serializable]
    public class DateTimeStruct
    {
        ///<summary>Year part of the date</summary>
        public int Year;

        ///<summary>Month part of the date</summary>
        public int Month;

        ///<summary>Day part of the date</summary>
        public int Day;

        ///<summary>Hour part of the time</summary>
        public int Hour;

        ///<summary>Minute part of the time</summary>
        public int Minute;

        ///<summary>Second part of the time</summary>
        public int Second;

        ///<summary>Constructs undefined DateTimeStruct</summary>
        public DateTimeStruct()
        {
            Year = -1;
            Month = -1;
            Day = -1;
            Hour = -1;
            Minute = -1;
            Second = -1;
        }

        ///<summary>Constructs DateTimeStruct from different parts</summary>
        ///<param name="year">Year part of the date</param>
        ///<param name="month">Month part of the date</param>
        ///<param name="day">Day part of the date</param>
        ///<param name="hour">Hour part of the time</param>
        ///<param name="minute">Minute part of the time</param>
        ///<param name="second">Second part of the time</param>
        public DateTimeStruct(int year, int month, int day,
            int hour, int minute, int second)
        {
            Year = year;
            Month = month;
            Day = day;
            Hour = hour;
            Minute = minute;
            Second = second;
        }

        ///<summary>Constructs the DateTimeStruct from the integer date/time representation,
        ///as YYYYMMDD and HHMMSS</summary>
        ///<param name="iDate">Date value to convert to DateTimeStruct</param>
        ///<param name="iTime">Time to convert to TimeStruct</param>
        public DateTimeStruct(int iDate, int iTime)
        {
            // This uses the same splitting as DateStruct and TimeStruct; for example, 20240315 and
            // 93005 give 2024-03-15T09:30:05.
            Year = iDate/10000;
            Month = (iDate-Year*10000)/100;
            Day = iDate-Year*10000-Month*100;
            Hour = iTime/10000;
            Minute = (iTime-Hour*10000)/100;
            Second = iTime-Hour*10000-Minute*100;
        }

        ///<summary>Creates DateTimeStruct from the system date/time structure</summary>
        ///<param name="dt">System date/time structure</param>
        ///<returns>DateTimeStruct that equal totally to the specified System.DateTime</returns>
        public static DateTimeStruct FromDateTime(DateTime dt)
        {
            return new DateTimeStruct(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
        }

        ///<summary>Converts the DateTimeStruct to the system DateTime struct</summary>
        ///<returns>System DateTime instance</returns>
        public DateTime ToDateTime()
        {
            return new DateTime(Year, Month, Day, Hour, Minute, Second);
        }

        ///<summary>Converts the DateTimeStruct date part value into integer value</summary>
        ///<returns>Integer presentation in the YYYYMMDD format</returns>
        public int AsIntegerDate()
        {
            return Year*10000+Month*100+Day;
        }

        ///<summary>Converts the DateTimeStruct time part value into integer value</summary>
        ///<returns>Integer presentation in the HHMMSS format</returns>
        public int AsIntegerTime()
        {
            return Hour*10000+Minute*100+Second;
        }

        ///<summary>Converts date/time to string in yyyy-MM-ddTHH:mm:ss format</summary>
        ///<returns>Date/time string value</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0:0000}-{1:00}-{2:00}T{3:00}:{4:00}:{5:00}",
                            Year, Month, Day, Hour, Minute, Second);
            return sb.ToString();
        }

        ///<summary>Gets the date part from the DateTimeStruct</summary>
        ///<returns>DateStruct instance, representing the date part of the
        ///DateTimeStruct instance</returns>
        public DateStruct GetDate()
        {
            return new DateStruct(Year, Month, Day);
        }

        ///<summary>Gets the time part from the DateTimeStruct</summary>
        ///<returns>TimeStruct instance, representing the time part of the
        ///DateTimeStruct instance</returns>
        public TimeStruct GetTime()
        {
            return new TimeStruct(Hour, Minute, Second);
        }

        ///<summary>Determines whether date/time is valid</summary>
        ///<returns>True if date/time is OK - otherwise - False</returns>
        public bool IsValid()
        {
            return GetDate().IsValid() && GetTime().IsValid();
        }

        ///<summary>Determines wheter date/time is undefined, that is it equals to
        ///the undefined date/time</summary>
        ///<returns>True if date/time is undefined - otherwise - False</returns>
        public bool IsUndefined()
        {
            return Equals(Undef.APIUndefDateTime);
        }

        ///<summary>Returns a hash code for the current instance</summary>
        ///<returns>A hash code based on all date and time parts</returns>
        public override int GetHashCode()
        {
            // The parts are joined without separators, so different values can produce the same
            // string, for example 1/11 and 11/1. Those only collide in the hash, and Equals still
            // tells them apart.
            StringBuilder sb = new StringBuilder();
            sb.Append(Year).Append(Month).Append(Day).Append(Hour).Append(Minute).Append(Second);
            string val = sb.ToString();
            return val.GetHashCode();
        }

        ///<summary>Determines whether the specified object is the same as the
        ///current instance</summary>
        ///<param name="obj">Reference to a DateTimeStruct instance</param>
        ///<returns>True if objects are equal - otherwise - False</returns>
        public override bool Equals(object obj)
        {
            if(!(obj is DateTimeStruct))
                return false;
            return Equals((DateTimeStruct)obj);
        }

        ///<summary>Determines whether the specified DateTimeStruct is the same as the
        ///current instance</summary>
        ///<param name="ds">Reference to a DateTimeStruct instance</param>
        ///<returns>True if objects are equal - otherwise - False</returns>
        public bool Equals(DateTimeStruct ds)
        {
            return
             Year == ds.Year && Month == ds.Month && Day == ds.Day &&
             Hour == ds.Hour && Minute == ds.Minute && Second == ds.Second;
        }
    }
}
