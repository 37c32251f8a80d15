using System;

namespace CeaseFireLibrary
{
    public static class Helper
    {
        /// <summary>
        /// The display name of a menu, or null where the menu table has none.
        /// </summary>
        public static string GetMenuName(string menuKey)
        {
            return InformationManager.GetValue("select menu_name from menu where menu_key = @p0", menuKey) as string;
        }

        /// <summary>
        /// The code of a "Name [CODE]" text: what stands in its last [...] when it ends in "]",
        /// else the trimmed text; empty for null or blank, which the reports read as "all".
        /// </summary>
        public static string GetCode(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return string.Empty;
            }
            text = text.Trim();
            int start = text.LastIndexOf('[');
            if (text.EndsWith("]") && start >= 0)
            {
                return text.Substring(start + 1, text.Length - start - 2).Trim();
            }
            return text;
        }

        /// <summary>
        /// False when either text is not a dd/MM/yyyy date or the from date is after the to date.
        /// </summary>
        public static bool ValidateFromDateAndTodate(string fromDate, string toDate)
        {
            DateTime from = GenericConversion.ConvertToDateTime(fromDate);
            DateTime to = GenericConversion.ConvertToDateTime(toDate);
            return from != DateTime.MinValue && to != DateTime.MinValue && from <= to;
        }

        /// <summary>
        /// False when the text is not a dd/MM/yyyy date or the date is after today.
        /// </summary>
        public static bool ValidateDateByCurrentDate(string date)
        {
            DateTime value = GenericConversion.ConvertToDateTime(date);
            return value != DateTime.MinValue && value <= DateTime.Today;
        }

        public static int GetTotalDaysInMonth(int year, int month)
        {
            return DateTime.DaysInMonth(year, month);
        }
    }
}
