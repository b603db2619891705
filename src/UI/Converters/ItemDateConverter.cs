/*
 * Converts between the model's DateOnly and the DateTimeOffset a date picker works with, keeping
 * only the calendar date.
 */
using Avalonia.Data.Converters;
using System;
using System.Globalization;

namespace demo_trade.UI.Converters;

public class ItemDateConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var dateOnly = (DateOnly)value;
        // The DateTime has unspecified kind, so the offset is the local one and the time is
        // midnight.
        return new DateTimeOffset(new DateTime(dateOnly.Year, dateOnly.Month, dateOnly.Day));
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var dateDelivery = (DateTimeOffset)value;
        return new DateOnly(dateDelivery.Year, dateDelivery.Month, dateDelivery.Day);
    }
}
