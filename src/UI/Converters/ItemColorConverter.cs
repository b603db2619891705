/*
 * Colours a product row by its discount: above 15 gives yellow, while 15 or less and null give
 * white.
 */
using Avalonia.Data.Converters;
using Avalonia.Media;
using System;
using System.Globalization;

namespace demo_trade.UI.Converters;

public class ItemColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var discountAmount = (short?)value;
        return discountAmount >15? new SolidColorBrush(Avalonia.Media.Colors.Yellow,1) : new SolidColorBrush(Avalonia.Media.Colors.White,1);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // One-way converter; converting back is rejected.
        throw new NotSupportedException();
    }
}
