/*
 * Product unit entity with an integer key, a required name, and the products that use it.
 */
using System.Collections.Generic;

namespace demo_trade.Data.RemoteData.Entity;

public partial class Productunit
{
    public int UnitId { get; set; }

    public string UnitName { get; set; } = null!;

    public virtual ICollection<Product> Products { get; set; } = new List<Product>();
}
