/*
 * Porductprovider entity with an integer key, an optional name, and the products that reference
 * it.
 */
using System.Collections.Generic;

namespace demo_trade.Data.RemoteData.Entity;

public partial class Porductprovider
{
    public int PorductproviderId { get; set; }

    public string? PorductproviderName { get; set; }

    public virtual ICollection<Product> Products { get; set; } = new List<Product>();
}
