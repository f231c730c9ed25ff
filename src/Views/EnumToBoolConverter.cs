using System;
using System.Globalization;
using System.Windows.Data;

namespace Ixmevik.Views
{
    /// <summary>
    /// Checks a radio button when an enum property holds the value named by the converter parameter,
    /// and sets the property to that value when the button is checked.
    /// </summary>
    public class EnumToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && value.ToString() == (string)parameter;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value ? Enum.Parse(targetType, (string)parameter) : Binding.DoNothing;
        }
    }
}
