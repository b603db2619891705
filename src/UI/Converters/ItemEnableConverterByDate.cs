/*
 * Returns true when a date is today or later by the local clock, so today enables and yesterday
 * disables; it converts one way only.
 */
using Avalonia.Data.Converters;
using System;
using System.Globalization;

namespace demo_trade.UI.Converters;

public class ItemEnableConverterByDate : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var dateOnly = (DateOnly)value;
        return dateOnly >= DateOnly.FromDateTime(DateTime.Now);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
