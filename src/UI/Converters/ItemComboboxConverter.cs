/*
 * Maps order status text to a combobox index and back: "Новый" is index 0, and any other status,
 * null included, shows as index 1.
 */
using Avalonia.Data.Converters;
using demo_trade.Models;
using System;
using System.Globalization;

namespace demo_trade.UI.Converters;

public class ItemComboboxConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var orderstatus = (string)value;
        return orderstatus == "Новый" ? 0 : 1;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var selectedIndex = (int)value;
        // Every index other than 0 becomes the completed status.
        return selectedIndex == 0 ? "Новый" : "Завершен";
    }
}
