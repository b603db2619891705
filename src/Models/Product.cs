/*
 * Domain product with its price, optional discount, stock and maximum discount values, and its
 * manufacturer.
 */
namespace demo_trade.Models;

public class Product
{
    public string ArticleNumber { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public decimal Cost { get; set; }
    public short? DiscountAmount { get; set; }
    public int? QuantityInStock { get; set; }
    public int? ProductMaxDiscount { get; set; }
    public Manufacturer Manufacturer { get; set; }
}
