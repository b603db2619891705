/*
 * Category entity with an integer key, an optional name, and the products that reference it.
 */
using System.Collections.Generic;

namespace demo_trade.Data.RemoteData.Entity;

public partial class Category
{
    public int CategoryId { get; set; }

    public string? CategoryName { get; set; }

    public virtual ICollection<Product> Products { get; set; } = new List<Product>();
}
