/*
 * Product entity keyed by its string article number, with optional name, description, photo bytes,
 * cost, discount, stock quantity and image file name. Nullable keys and navigations link it to
 * category, manufacturer, Porductprovider and unit.
 */
using System.Collections.Generic;

namespace demo_trade.Data.RemoteData.Entity;

public partial class Product
{
    public string Productarticlenumber { get; set; } = null!;

    public string? Productname { get; set; }

    public string? Productdescription { get; set; }

    public byte[]? Productphoto { get; set; }

    public decimal? Productcost { get; set; }

    public short? Productdiscountamount { get; set; }

    public int? Productquantityinstock { get; set; }

    /// <summary>
    /// GuestProductUseCase turns this into an image URL and falls back to default.png when it is
    /// null or empty.
    /// </summary>
    public string? Imagename { get; set; }

    public int? UnitId { get; set; }

    public int? Productmaxdiscount { get; set; }

    public int? CategoryId { get; set; }

    public int? ManufacturerId { get; set; }

    public int? PorductproviderId { get; set; }

    public virtual Category Category { get; set; }

    public virtual Manufacturer Manufacturer { get; set; }

    public virtual ICollection<Orderproduct> Orderproducts { get; set; } = new List<Orderproduct>();

    public virtual Porductprovider Porductprovider { get; set; }

    public virtual Productunit Unit { get; set; }
}
