using System;
using System.Text;

namespace MdsApi
{
    ///<summary>Represents time in Hour/Minute/Second format</summary>
    [Serializable]
    public class TimeStruct
    {
        ///<summary>Hour part of the time</summary>
        public int Hour;

        ///<summary>Minute part of the time</summary>
        public int Minute;

        ///<summary>Second part of the time</summary>
        public int Second;

        ///<summary>Constructs undefined time</summary>
        public TimeStruct()
        {
            // The marker value -1/-1/-1 means undefined; AsIntegerTime turns it into -10101.
            Hour = -1;
            Minute = -1;
            Second = -1;
        }

        ///<summary>Constructs time from different parts</summary>
        ///<param name="hour">Hour part of the time</param>
        ///<param name="minute">Minute part of the time</param>
        ///<param name="second">Second part of the time</param>
        public TimeStruct(int hour, int minute, int second)
        {
            Hour = hour;
            Minute = minute;
            Second = second;
        }

        ///<summary>Constructs the time from the integer representation, as
        ///HHMMSS. So this value should be between 000000 and 235959</summary>
        ///<param name="iTime">Time value to convert to TimeStruct</param>
        public TimeStruct(int iTime)
        {
            // For example, 93005 gives Hour 9, Minute 30 and Second 5.
            Hour = iTime / 10000;
            Minute = (iTime - Hour * 10000) / 100;
            Second = iTime - Hour * 10000 - Minute * 100;
        }

        ///<summary>Creates TimeStruct from the system time structure</summary>
        ///<param name="dt">System date/time structure</param>
        ///<returns>TimeStruct that equal totally to the specified System.DateTime</returns>
        public static TimeStruct FromDateTime(DateTime dt)
        {
            return new TimeStruct(dt.Hour, dt.Minute, dt.Second);
        }

        ///<summary>Converts the TimeStruct to the system DateTime struct</summary>
        ///<returns>System DateTime instance</returns>
        public DateTime ToDateTime()
        {
            // The date part is fixed at 0001-01-01; out-of-range parts throw.
            return new DateTime(1, 1, 1, Hour, Minute, Second);
        }

        ///<summary>Converts the TimeStruct into integer value</summary>
        ///<returns>Integer presentation in the HHMMSS format</returns>
        public int AsIntegerTime()
        {
            return Hour * 10000 + Minute * 100 + Second;
        }

        ///<summary>Converts time to string in hh:mm:ss format</summary>
        ///<returns>Time string value</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0:00}:{1:00}:{2:00}", Hour, Minute, Second);
            return sb.ToString();
        }

        ///<summary>Determines whether time is valid</summary>
        ///<returns>True if time is OK - otherwise - False</returns>
        public bool IsValid()
        {
            // Leap seconds (60) are rejected.
            return ( (Hour >= 0 && Hour <= 23) &&
                     (Minute >= 0 && Minute <= 59) &&
                     (Second >= 0 && Second <= 59) );
        }

        ///<summary>Determines wheter time is undefined, that is it equals to
        ///the undefined time</summary>
        ///<returns>True if time is undefined - otherwise - False</returns>
        public bool IsUndefined()
        {
            return Equals(Undef.APIUndefTime);
        }

        ///<summary>Returns a hash code for the current instance</summary>
        ///<returns>A hash code based on the integer time value</returns>
        public override int GetHashCode()
        {
            return AsIntegerTime().GetHashCode();
        }

        ///<summary>Determines whether the specified object is the same as the
        ///current instance</summary>
        ///<param name="obj">Reference to a TimeStruct instance</param>
        ///<returns>True if objects are equal - otherwise - False</returns>
        public override bool Equals(object obj)
        {
            if(!(obj is TimeStruct))
                return false;
            return Equals((TimeStruct)obj);
        }

        ///<summary>Determines whether the specified TimeStruct is the same as the
        ///current instance</summary>
        ///<param name="ts">Reference to a TimeStruct instance</param>
        ///<returns>True if objects are equal - otherwise - False</returns>
        public bool Equals(TimeStruct ts)
        {
            return Hour == ts.Hour && Minute == ts.Minute && Second == ts.Second;
        }
    }
}
