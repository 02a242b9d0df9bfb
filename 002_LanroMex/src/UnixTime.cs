/*
 * Converts between DateTime and whole seconds since the Unix epoch. ToDate(int) adds the seconds
 * to UnixEpoch, so ToDate(0) returns UnixEpoch. Parse reads text through DateTime.Parse, and
 * ToString prints that value's ToUnixTimeStamp.
 */
using System;

namespace LanroMex
{
    public class UnixTime
    {
        public static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0);
        private DateTime dateTime;

        public static DateTime ToDate(int unixTimeStamp)
        {
            return UnixEpoch.AddSeconds(unixTimeStamp);
        }

        public static UnixTime Parse(string s)
        {
            return new UnixTime {
                dateTime = DateTime.Parse(s)
            };
        }

        public override string ToString()
        {
            return dateTime.ToUnixTimeStamp().ToString();
        }

        public DateTime ToDate()
        {
            return dateTime;
        }
    }
}
