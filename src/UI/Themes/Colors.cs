/*
 * Shared opaque white and yellow colours for item background brushes.
 */
using Avalonia.Media;

namespace demo_trade.UI.Themes;

public static class Colors
{
    public static Color White = new Color(255,255,255,255);
    public static Color Yellow = new Color(255,255,245,0);
   
}
