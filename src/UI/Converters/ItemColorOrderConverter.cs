/*
 * Highlights an order row in yellow when any of its product entities has fewer than 3 in stock,
 * otherwise white.
 */
using Avalonia.Data.Converters;
using Avalonia.Media;
using demo_trade.Data.RemoteData.Entity;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace demo_trade.UI.Converters;

public class ItemColorOrderConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var productsList = (List<Product>)value;

        // Example: stocks of 5 and 2 give a count of 1, so the row turns yellow; an empty list
        // gives 0 and stays white.
        var lowStockCount = productsList.Count(it => it.Productquantityinstock < 3);
        return lowStockCount > 0 ? new SolidColorBrush(Avalonia.Media.Colors.Yellow,1) : new SolidColorBrush(Avalonia.Media.Colors.White,1);
        
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
