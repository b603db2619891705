/*
 * Pickup point entity with an integer key, an optional display name, and the orders that reference
 * it.
 */
using System.Collections.Generic;

namespace demo_trade.Data.RemoteData.Entity;

public partial class PickupPoint
{
    public int PickupPointId { get; set; }

    public string? PickupPointName { get; set; }

    public virtual ICollection<Order> Orders { get; set; } = new List<Order>();
}
