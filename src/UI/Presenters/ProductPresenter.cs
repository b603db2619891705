/*
 * View data for one product card: its fields, a lazily loaded remote picture, the price after
 * discount and a background brush chosen by discount.
 */
using System.IO;
using System.Threading.Tasks;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using demo_trade.Models;
using demo_trade.Utils;

namespace demo_trade.UI.Presenters;

public class ProductPresenter
{
    public string ArticleNumber { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public decimal Cost { get; set; }
    public short? DiscountAmount { get; set; } 
    public int? QuantityInStock { get; set; }
    public  string? Image { get; set; }
    private Task<Bitmap?>? _imageBitmap;
    /// <summary>
    /// The picture at Image, loaded once from the image server by its file name.
    /// </summary>
    public Task<Bitmap?> ImageBitmap => _imageBitmap ??= ImageHelper.LoadFromRemoteByName(Path.GetFileName(Image)!);
    public int? ProductMaxDiscount { get; set; }
    public decimal? CostWithDiscount 
    { 
        get
        {
            const int percentToDecimal = 100;
            // Example: Cost 250 with DiscountAmount 20 gives 50 off and 200; a null DiscountAmount
            // makes the whole result null.
            decimal? discount = Cost * DiscountAmount / percentToDecimal;
            return Cost - discount;
        }
    }
    public Manufacturer Manufacturer { get; set; }
    /// <summary>
    /// A null discount counts as 0; discounts of 15 and above get yellow.
    /// </summary>
    public SolidColorBrush ColorBackgroundItem => ((DiscountAmount ?? 0) < 15) ? new SolidColorBrush(Themes.Colors.White, 1) : new SolidColorBrush(Themes.Colors.Yellow, 1);
}
