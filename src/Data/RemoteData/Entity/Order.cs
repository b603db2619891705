/*
 * Order entity holding the delivery date, status, pickup point key, total cost and client name,
 * with navigations to its pickup point and to its product lines.
 */
using System;
using System.Collections.Generic;

namespace demo_trade.Data.RemoteData.Entity;

public partial class Order
{
    public int Orderid { get; set; }

    public DateOnly Orderdeliverydate { get; set; }

    public string? Orderstatus { get; set; } = null!;

    /// <summary>
    /// Holds a PickupPointId, which OrderClientUseCase copies from the chosen pickup point.
    /// </summary>
    public int Orderpickuppoint { get; set; }

    public decimal? OrderSumCost { get; set; }

    public string? ClientName { get; set; }
    
    public virtual PickupPoint OrderpickuppointNavigation { get; set; } = null!;

    public virtual ICollection<Orderproduct> Orderproducts { get; set; } = new List<Orderproduct>();
}
