/*
 * String and stream helpers: percent-encoding text to RFC 3986 and back, turning request text into
 * a typed value, counting seconds from UnixTime.UnixEpoch, and writing text or bytes to a stream.
 * Each method stands alone and none keeps any state between calls.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace LanroMex
{
    /// <summary>
    /// Extension methods for encoding, parsing and writing the values that requests and replies
    /// carry.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// RFC 3986 percent-encoding: A-Z a-z 0-9 - . _ ~ stay, every other character becomes %XX
        /// of its UTF-8 bytes. Null encodes as the empty string.
        /// </summary>
        public static string EncodeRfc3986(this string value)
        {
            var sb = new StringBuilder();
            // Encoding works on UTF-8 bytes, not chars, so one character can become several
            // escapes: é is the bytes C3 A9 and gives %C3%A9.
            foreach (byte b in Encoding.UTF8.GetBytes(value ?? string.Empty))
            {
                // A byte of 128 or more casts to a char outside every range tested below, so every
                // non-ASCII byte is escaped.
                char c = (char)b;
                if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '-' || c == '.' || c == '_' || c == '~')
                    sb.Append(c);
                else
                    sb.Append('%').Append(b.ToString("X2", CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Uri.UnescapeDataString leaves a '+' as '+' rather than turning it into a space, and it
        /// throws ArgumentNullException on a null value.
        /// </summary>
        public static string DecodeRfc3986(this string value)
        {
            return Uri.UnescapeDataString(value);
        }

        /// <summary>
        /// The text as a value of the given type, or null where it does not parse.
        /// </summary>
        public static object ParseString(this string value, Type type)
        {
            // A Nullable<T> target parses as T, so int? and int accept the same text, and a
            // failure still gives null.
            Type underlyingType = Nullable.GetUnderlyingType(type);
            if (underlyingType != null)
                return value.ParseString(underlyingType);
            if (type == typeof(string))
                return value;
            if (type == typeof(int))
            {
                int i;
                // NumberStyles.Integer allows a sign and surrounding white space but no thousands
                // separator, so " -42 " gives -42 and "1,000" gives null.
                return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? (object)i : null;
            }
            if (type == typeof(bool))
            {
                bool b;
                // "1" and "0" are accepted besides what bool.TryParse knows, which is True or
                // False in any case, with white space around it allowed.
                if (value == "1" || value == "0")
                    return value == "1";
                return bool.TryParse(value, out b) ? (object)b : null;
            }
            if (type == typeof(DateTime))
            {
                DateTime d;
                // The invariant culture makes the month and day order independent of the machine's
                // settings.
                return DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? (object)d : null;
            }
            if (type == typeof(Guid))
            {
                Guid g;
                return Guid.TryParse(value, out g) ? (object)g : null;
            }
            if (type.IsEnum)
            {
                // Only names match, with case ignored, so "red" finds Red, while a number such as
                // "1" gives null even though Enum.Parse alone would accept it.
                foreach (string name in Enum.GetNames(type))
                {
                    if (string.Equals(name, value, StringComparison.OrdinalIgnoreCase))
                        return Enum.Parse(type, name);
                }
            }
            // Any other type, and text that fits no enum name, ends here. A null value also gives
            // null on every branch above, string included.
            return null;
        }

        /// <summary>
        /// Whole seconds since 1970-01-01.
        /// </summary>
        public static long ToUnixTimeStamp(this DateTime dateTime)
        {
            // DateTime subtraction ignores DateTimeKind, so no time-zone conversion happens. The
            // cast truncates toward zero, so 90.9 seconds after the epoch gives 90.
            return (long)(dateTime - UnixTime.UnixEpoch).TotalSeconds;
        }

        public static void WriteString(this Stream stream, string value)
        {
            // Encoding.UTF8.GetBytes adds no byte-order mark, so only the text's own bytes are
            // written.
            stream.WriteBytes(Encoding.UTF8.GetBytes(value));
        }

        public static void WriteBytes(this Stream stream, byte[] bytes)
        {
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
