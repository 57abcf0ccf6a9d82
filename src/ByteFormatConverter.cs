/*
 * Turns a numeric byte count into a short size string for WPF data bindings. It picks Bytes, KB,
 * MB, GB or TB by threshold and divides by the matching power of 1024; converting back is not
 * supported.
 */
using System;
using System.Windows.Data;

namespace WwiseSetupUX
{
    public class ByteFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Int64 bytes = System.Convert.ToInt64(value);
            string unit;
            string formatString = "{0:0.0} {1}";
            double newValue = 1;

            // Zero shows the binding's ConverterParameter instead of a size when one is given, and
            // -1 yields empty text.
            if (bytes == 0 && parameter != null)
            {
                return parameter;
            }
            if (bytes == -1)
            {
                return "";
            }
            if (bytes < 100)
            {
                unit = "Bytes";
                newValue = 1;
                formatString = "{0:0.} {1}";
            }
            else if (bytes < 512000)
            {
                unit = "KB";
                newValue = 1024;
            }
            else if (bytes < 1073741824)
            {
                unit = "MB";
                newValue = 1048576;
            }
            else if (bytes < 1099511627776)
            {
                unit = "GB";
                newValue = 1073741824;
            }
            else
            {
                unit = "TB";
                newValue = 1099511627776;
            }

            // Example: 600000 bytes passes the KB limit of 512000, so it is divided by 1048576,
            // giving about 0.57, and is formatted as "0.6 MB".
            newValue = bytes / newValue;

            return string.Format(formatString, newValue, unit);
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
