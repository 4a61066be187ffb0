/*
 * String and byte helpers that PrevalueHelper and XmlSerializing use: line-break removal, UTF-8
 * conversion in both directions, and date parsing.
 */
using System;
using System.Text;
using System.Globalization;

namespace Obvevia.Library.Entensions
{
    public static class DataTypeExtensions
    {
        public static string RemoveLineBreaks(this string s)
        {
            // Removing "\n" and "\r" separately strips "\r\n", a lone "\n" and a lone "\r" alike.
            return s.Replace("\n", string.Empty).Replace("\r", string.Empty);
        }

        public static string UTF8ByteArrayToString(this byte[] chars)
        {
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            return encoding.GetString(chars);
        }

        public static byte[] ToUTF8ByteArray(this string s)
        {
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            return encoding.GetBytes(s);
        }

        public static DateTime ToDate(this string date, DateTime defaultDate)
        {
            // The default only covers null or empty input. Any other string is parsed in US
            // month/day order, and text that cannot be parsed throws FormatException.
            if (string.IsNullOrEmpty(date)) return defaultDate;

            var culture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
            var datetime = System.DateTime.Parse(date, culture);
            return datetime;
        }       
    }
}
