/*
 * Manufacturer entity with an integer key, an optional name, and the collection of products that
 * reference it.
 */
using System.Collections.Generic;

namespace demo_trade.Data.RemoteData.Entity;

public partial class Manufacturer
{
    public int ManufacturerId { get; set; }

    public string? ManufacturerName { get; set; }

    public virtual ICollection<Product> Products { get; set; } = new List<Product>();
}
