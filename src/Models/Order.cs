/*
 * A placed client order as returned to the order dialog, with product lines as presenters so a
 * ticket can list them; OrderClient defaults to null.
 */
using demo_trade.UI.Presenters;
using System;
using System.Collections.Generic;

namespace demo_trade.Models;

public class Order
{
    public int Orderid { get; set; }
    public string? OrderClient { get; set; } = null;
    public string Orderstatus { get; set; }
    public DateOnly Orderdeliverydate { get; set; }
    public string PickupPointName { get; set; }
    public decimal OrderSumCost { get; set; }
    public List<OrderProductPresenter> ProductList { get; set; }
}
