using System;
using System.Globalization;

namespace CeaseFireLibrary
{
    /// <summary>
    /// Conversions of text box, list and grid values. A value that does not convert gives the
    /// type's empty value (0, DateTime.MinValue, Guid.Empty).
    /// </summary>
    public static class GenericConversion
    {
        public static int ConvertToInt32(string value)
        {
            int result;
            int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
            return result;
        }

        /// <summary>
        /// Reads a date in the dd/MM/yyyy form that the pages write, whatever the culture.
        /// </summary>
        public static DateTime ConvertToDateTime(string value)
        {
            DateTime result;
            DateTime.TryParseExact((value ?? string.Empty).Trim(), "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
            return result;
        }

        public static Guid ConvertToGUID(string value)
        {
            Guid result;
            Guid.TryParse(value, out result);
            return result;
        }
    }
}
